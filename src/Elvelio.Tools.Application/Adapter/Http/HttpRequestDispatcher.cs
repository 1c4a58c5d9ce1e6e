/*
 * Sends requests built by a provider delegate through a client from IHttpClientFactory. SendAsync
 * is virtual so a subclass can wrap it, and Send blocks on it.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public class HttpRequestDispatcher
{
    private readonly IHttpClientFactory httpClientFactory;

    public HttpRequestDispatcher(IHttpClientFactory httpClientFactory)
    {
        this.httpClientFactory = httpClientFactory;
    }

    public HttpResponseMessage Send(HttpRequestMessageProvider requestProvider,
        CancellationToken? cancellationToken = default)
    {
        // Blocks the calling thread on .Result, so any failure surfaces wrapped in an
        // AggregateException.
        return SendAsync(requestProvider, cancellationToken).Result;
    }

    public virtual async Task<HttpResponseMessage> SendAsync(HttpRequestMessageProvider requestProvider,
        CancellationToken? cancellationToken = default)
    {
        // A client is taken from the factory on every call.
        var httpClient = httpClientFactory.CreateClient();
        var httpRequestMessage = requestProvider();

        return await httpClient.SendAsync(httpRequestMessage, cancellationToken ?? CancellationToken.None);
    }
}
