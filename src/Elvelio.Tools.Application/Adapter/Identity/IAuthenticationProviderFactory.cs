/*
 * Specializes IFactory for IAuthenticationProvider and IAuthenticationScope under one name, adding
 * no members.
 */
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Application.Adapter.Identity;

public interface IAuthenticationProviderFactory : IFactory<IAuthenticationProvider, IAuthenticationScope>
{
}
