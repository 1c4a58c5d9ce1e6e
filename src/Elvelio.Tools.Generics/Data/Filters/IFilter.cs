/*
 * Declares a member-free interface that can serve only as a marker type.
 */
namespace Elvelio.Tools.Generics.Data.Filters;

public interface IFilter
{
}
