/*
 * Combines the readable and writable authentication manager interfaces into one type.
 */
namespace Elvelio.Tools.Application.Identity.Authentication;

public interface IFullAccessAuthenticationManager : IReadableAuthenticationManager, IWritableAuthenticationManager
{
}
