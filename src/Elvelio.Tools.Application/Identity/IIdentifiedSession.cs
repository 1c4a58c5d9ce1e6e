/*
 * Principal exposing the identifiers that IdentityFactory stores as claims.
 */
using System.Security.Principal;

namespace Elvelio.Tools.Application.Identity;

public interface IIdentifiedSession : IPrincipal
{
    Guid Id { get; }
    Guid HostCustomerId { get; }
    Guid ScopeCustomerId { get; }
    Guid ProfileId { get; }
}
