/*
 * Mutable holder for credentials supplied while the program runs. Both values start empty, and
 * SetCredentials replaces them together.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class RuntimeAuthenticationParameters
{
    public string UserName { get; private set; } = string.Empty;
    public string Password { get; private set; } = string.Empty;

    public void SetCredentials(string userName, string password)
    {
        UserName = userName;
        Password = password;
    }
}
