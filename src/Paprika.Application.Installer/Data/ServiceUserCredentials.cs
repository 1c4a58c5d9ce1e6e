/*
 * Holds a service user's email and password. The constructor sets both required properties at
 * once.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Installer.Data;

public class ServiceUserCredentials
{
    [SetsRequiredMembers]
    public ServiceUserCredentials(string email, string password)
    {
        Email = email;
        Password = password;
    }

    public required string Email { get; init; }
    public required string Password { get; init; }
}
