/*
 * Subclasses supply the base URI, and Get joins it with a relative path.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public abstract class HttpAdapterUriProvider<TAdapter> : IHttpAdapterUriProvider where TAdapter : IHttpAdapter
{
    public abstract string GetBaseUri();
    public Uri Get(string parameter = "")
    {
        var baseUri = GetBaseUri();
        // Exactly one slash joins the two parts: a base ending "/api/" and parameter "/items" give
        // ".../api/items".
        var uriStringWithRequestParameters = baseUri.TrimEnd('/') + "/" + parameter.TrimStart('/');

        return new Uri(uriStringWithRequestParameters);
    }
}
