/*
 * Input to IdentityFactory.Build. Each property becomes one claim, and each role becomes its own
 * claim.
 */
namespace Elvelio.Tools.Application.Identity;

public interface IIdentityFactoryParameters
{
    Guid Id { get; }
    Guid HostCustomerId { get; }
    Guid ScopeCustomerId { get; }
    Guid UserProfileId { get; }
    string Name { get; }
    string Email { get; }
    IEnumerable<string> Roles { get; }
}
