/*
 * Page number and page size for limit/offset paging, extending IPagination.
 */
namespace Elvelio.Tools.Generics.Data.Pages;

public interface ILimitOffsetPagination
    : IPagination
{
    int PageNumber { get; }
    int PageSize { get; }
}
