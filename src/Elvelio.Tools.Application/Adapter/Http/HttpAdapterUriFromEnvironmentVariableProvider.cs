/*
 * Supplies an adapter's base URI from a named environment variable, read again through
 * EnvironmentVariable.GetRequiredString on every GetBaseUri call.
 */
using Elvelio.Tools.Generics.Configuration;

namespace Elvelio.Tools.Application.Adapter.Http;

public class
    HttpAdapterUriFromEnvironmentVariableProvider<TAdapter> : HttpAdapterUriProvider<TAdapter>
    where TAdapter : IHttpAdapter
{
    private readonly string variableName;

    public HttpAdapterUriFromEnvironmentVariableProvider(string variableName)
    {
        this.variableName = variableName;
    }

    public override string GetBaseUri()
    {
        return EnvironmentVariable.GetRequiredString(variableName);
    }
}
