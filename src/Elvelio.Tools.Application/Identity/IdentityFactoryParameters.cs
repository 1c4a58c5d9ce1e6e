/*
 * Immutable holder of the values that IdentityFactory turns into claims.
 */
namespace Elvelio.Tools.Application.Identity;

/// <summary>
/// The four Guid arguments share one type, so their order (id, profile, host, scope) is not checked
/// by the compiler.
/// </summary>
public class IdentityFactoryParameters(
    Guid id,
    Guid userProfileId,
    Guid hostCustomerId,
    Guid scopeCustomerId,
    string name,
    string email,
    IEnumerable<string> roles
    ) : IIdentityFactoryParameters
{
    public Guid Id { get; } = id;
    public Guid HostCustomerId { get; } = hostCustomerId;
    public Guid ScopeCustomerId { get; } = scopeCustomerId;
    public Guid UserProfileId { get; } = userProfileId;
    public string Name { get; } = name;
    public string Email { get; } = email;
    /// <summary>
    /// The sequence is stored as given and is only enumerated later, when Build runs.
    /// </summary>
    public IEnumerable<string> Roles { get; } = roles;
}
