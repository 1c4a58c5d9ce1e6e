/*
 * Claim type keys shared by IdentityFactory, which writes claims, and IdentifiedSession, which
 * reads them back. A value only round-trips when both sides use the same constant. Four keys are
 * schema URIs and three are plain strings.
 */
namespace Elvelio.Tools.Application.Identity;

internal static class ApplicationClaimTypes
{
    public const string Subject = "http://schemas.xmlsoap.org/ws/2009/09/identity/claims/actor";
    public const string Email = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress";
    public const string Name = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
    public const string Role = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";
    public const string ProfileId = "ProfileIdClaim";
    public const string HostCustomer = "HostCustomerClaim";
    public const string ScopeCustomer = "ScopeCustomerClaim";
}
