/*
 * Immutable user name and password pair produced by the parameter factories.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public readonly struct AuthenticationParameters
{
    public AuthenticationParameters(string userName, string password)
    {
        UserName = userName;
        Password = password;
    }

    public string UserName { get; }
    public string Password { get;}
}
