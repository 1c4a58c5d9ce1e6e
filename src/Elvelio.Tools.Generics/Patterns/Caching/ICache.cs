/*
 * Declares a generic cache interface over TValueType that has no members.
 */
namespace Elvelio.Tools.Generics.Patterns.Caching;

public interface ICache<TValueType>
{
}
