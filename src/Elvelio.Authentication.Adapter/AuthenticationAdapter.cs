/*
 * Calls an identity service over HTTP through the shared adapter base. One call fetches public
 * security parameters from the "security" endpoint. The other posts credentials to
 * "authentication", reads an access token from the response and then parses the user from the
 * body. Both calls resolve their URIs by name from the injected provider and hand the dispatcher a
 * factory that builds the request message.
 */
using System.Net.Http.Json;
using Elvelio.Tools.Application.Adapter.Http;
using Elvelio.Tools.Application.Identity.Authentication;
using Elvelio.Identity.Core.Models;
using Elvelio.Authentication.Adapter.Data;

namespace Elvelio.Authentication.Adapter;

public class AuthenticationAdapter(
  HttpAdapterUriProvider<AuthenticationAdapter> uriProvider,
  HttpRequestDispatcher httpRequestDispatcher) : HttpAdapter(httpRequestDispatcher)
{
  private readonly HttpAdapterUriProvider<AuthenticationAdapter> uriProvider = uriProvider;

  public async Task<PublicSecurityParameters> GetPublicSecurityParameters()
  {
    var getSecurityParameters = new HttpRequestMessageProvider(
      () => new HttpRequestMessage(HttpMethod.Get, uriProvider.Get("security"))
    );

    return await SendRequestAndParseJsonContent<PublicSecurityParameters>(getSecurityParameters);
  }

  public async Task<AuthenticateResponse> Authenticate(
    AuthenticateRequest request)
  {
    // The URI is resolved once so the same value serves both the request and the token reader.
    var baseUri = uriProvider.Get("authentication");

    var createPost = new HttpRequestMessageProvider(() =>
    {
      return new HttpRequestMessage
      {
        Method = HttpMethod.Post,
        Content = JsonContent.Create(request),
        RequestUri = baseUri
      };
    });

    var response = await SendRequest(createPost);

    var authenticationManager = new HttpResponseAuthenticationManager(baseUri, response);

    // Without a readable token a plain Exception is thrown and the body is never parsed.
    if (!authenticationManager.TryReadAccessToken(out var accessToken))
    {
      throw new Exception("Couldn't authenticate this request");
    }

    return new AuthenticateResponse(
      ParseJsonContent<AuthenticatedUser>(await response.Content.ReadAsStringAsync()),
      accessToken);
  }
}
