/*
 * Scope identified by Name; its equality matters because scopes key the cache.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public interface IAuthenticationScope : IEquatable<IAuthenticationScope>
{
    string Name { get; }
}
