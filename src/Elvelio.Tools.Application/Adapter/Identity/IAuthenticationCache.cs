/*
 * Stores and looks up authentications per scope; callers treat a null Get result as a miss.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public interface IAuthenticationCache
{
    Task<Authentication?> Get(IAuthenticationScope scope);
    Task Set(IAuthenticationScope scope, Authentication authentication);
}
