/*
 * Lets code obtain an authenticated adapter, optionally naming a default authentication scope for
 * it.
 */
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Tools.Application.Adapter.Configuration;

public interface IAuthenticatedHttpAdapterProvider
{
    TAdapter Get<TAdapter>(string? defaultScope = null)
        where TAdapter : AuthenticatedHttpAdapter;
}
