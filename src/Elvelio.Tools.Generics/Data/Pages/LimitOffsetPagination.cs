/*
 * Init-only paging values; both are required, so the empty constructor needs an initializer
 * setting them.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Generics.Data.Pages;

public class LimitOffsetPagination : ILimitOffsetPagination
{
    public LimitOffsetPagination()
    {
    }

    /// <summary>
    /// No range checks are made, so zero or negative values are stored as given.
    /// </summary>
    [SetsRequiredMembers]
    public LimitOffsetPagination(int pageNumber, int pageSize)
    {
        PageNumber = pageNumber;
        PageSize = pageSize;
    }

    public required int PageNumber { get; init; } = default;
    public required int PageSize { get; init; } = default;
}
