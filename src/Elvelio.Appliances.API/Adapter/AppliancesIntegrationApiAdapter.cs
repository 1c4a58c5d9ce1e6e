/*
 * Fetches integration parameters for a single appliance. It works over the plain HttpAdapter
 * rather than the authenticated one, and identifies the caller by a token signed with the
 * appliance's own private key.
 */
using Elvelio.Appliances.Core;
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter;

public class AppliancesIntegrationApiAdapter : HttpAdapter
{
    private readonly HttpAdapterUriProvider<AppliancesIntegrationApiAdapter> uriProvider;
    
    public AppliancesIntegrationApiAdapter(
        HttpRequestDispatcher httpRequestDispatcher, 
        HttpAdapterUriProvider<AppliancesIntegrationApiAdapter> uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }
    
    public Task<ApplianceIntegrationParameters> GetApplianceIntegrationParameters(string applianceId, byte[] privateKey)
    {
        // The token is built inside the factory lambda, so a fresh token is signed every time the
        // factory produces a message. It travels in the From header.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get("applianceIntegration"),
            Headers =
            {
                From = ApplianceIdentificationTokenFactory.Build(applianceId, privateKey)
            }
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceIntegrationParameters>(requestFactory);
    }
}
