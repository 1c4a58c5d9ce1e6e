/*
 * Supplies an adapter's base URI as a fixed string given at construction, returned unchanged by
 * GetBaseUri.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public class HttpAdapterUriFromLiteralStringProvider<TAdapter> : HttpAdapterUriProvider<TAdapter> where TAdapter : IHttpAdapter
{
    private readonly string address;

    public HttpAdapterUriFromLiteralStringProvider(string address)
    {
        this.address = address;
    }

    public override string GetBaseUri()
    {
        return address;
    }
}
