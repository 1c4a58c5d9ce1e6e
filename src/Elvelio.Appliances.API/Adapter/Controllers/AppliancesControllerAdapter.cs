/*
 * Client for the appliances endpoints: list, get by id, create, and update an appliance's layout.
 * Every method follows the same pattern of building a message inside a factory lambda and parsing
 * the JSON reply into Appliance types.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Appliances;
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public class AppliancesControllerAdapter : HttpAdapter
{
    private readonly IHttpAdapterUriProvider uriProvider;
    
    public AppliancesControllerAdapter(
        HttpRequestDispatcher httpRequestDispatcher,
        IHttpAdapterUriProvider uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }
    
    public Task<IEnumerable<Appliance>> List()
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get("appliances")
        });
        
        return this.SendRequestAndParseJsonContent<IEnumerable<Appliance>>(requestFactory);
    }
    
    /// <summary>
    /// The Guid is written in its default hyphenated form, giving a path such as
    /// appliances/3f2504e0-4f89-11d3-9a0c-0305e82c3301.
    /// </summary>
    public Task<Appliance> GetById(Guid applianceId)
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get($"appliances/{applianceId}")
        });
        
        return this.SendRequestAndParseJsonContent<Appliance>(requestFactory);
    }
    
    /// <summary>
    /// The POST body is the serialized create request, and the reply is parsed as the stored
    /// appliance.
    /// </summary>
    public Task<Appliance> Create(CreateApplianceRequest request)
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Post,
            RequestUri = this.uriProvider.Get("appliances"),
            Content = base.AsJsonContent(request)
        });
        
        return this.SendRequestAndParseJsonContent<Appliance>(requestFactory);
    }
    
    /// <summary>
    /// Sends a PATCH to appliances/{id}/layout with only the layout request as JSON. The whole
    /// appliance returned by the server is parsed as the result.
    /// </summary>
    public Task<Appliance> UpdateLayout(Guid applianceId, UpdateApplianceLayoutRequest request)
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Patch,
            RequestUri = this.uriProvider.Get($"appliances/{applianceId}/layout"),
            Content = base.AsJsonContent(request)
        });
        
        return this.SendRequestAndParseJsonContent<Appliance>(requestFactory);
    }
}
