namespace Elvelio.Identity.Core.Models;

/// <summary>
/// The user that the identity service signed in, as it answers the authentication.
/// </summary>
public class AuthenticatedUser
{
    public required string FullName { get; init; }

    public required string Email { get; init; }

    /// <summary>
    /// The customer scope of the sign-in. Only its name is carried.
    /// </summary>
    public required AuthenticatedCustomer ScopeCustomer { get; init; }

    /// <summary>
    /// Permission names as granted in the authentication answer.
    /// </summary>
    public required IEnumerable<string> Permissions { get; init; }
}

/// <summary>
/// The customer in whose scope the user signed in.
/// </summary>
public class AuthenticatedCustomer
{
    public required string Name { get; init; }
}
