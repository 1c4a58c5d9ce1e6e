/*
 * Base for adapters whose requests must carry an access token; it requires an
 * AuthenticatedHttpRequestDispatcher and passes it, plus any extra JSON converters, to
 * HttpAdapter.
 */
using Newtonsoft.Json;

namespace Elvelio.Tools.Application.Adapter.Http;

public abstract class AuthenticatedHttpAdapter : HttpAdapter
{
    protected AuthenticatedHttpAdapter(AuthenticatedHttpRequestDispatcher httpRequestDispatcher)
        : base(httpRequestDispatcher)
    {
    }
    protected AuthenticatedHttpAdapter(AuthenticatedHttpRequestDispatcher httpRequestDispatcher, List<JsonConverter> additionalConverters)
        : base(httpRequestDispatcher, additionalConverters)
    {
    }
}
