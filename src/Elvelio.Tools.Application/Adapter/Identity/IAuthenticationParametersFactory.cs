/*
 * Names the asynchronous factory whose Build yields AuthenticationParameters; it adds no members.
 */
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Application.Adapter.Identity;

public interface IAuthenticationParametersFactory : IAsyncFactory<AuthenticationParameters>
{
}
