/*
 * Client for the applianceSlots endpoints: list, get by id, and create. Each call builds its
 * message through a factory and returns the response body parsed as slot types.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Slots;
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public class ApplianceSlotsControllerAdapter : HttpAdapter
{
    private readonly IHttpAdapterUriProvider uriProvider;
    
    public ApplianceSlotsControllerAdapter(
        HttpRequestDispatcher httpRequestDispatcher, 
        IHttpAdapterUriProvider uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }
    
    public Task<IEnumerable<ApplianceSlot>> List()
    {
        // A factory rather than a finished message is passed on because an HttpRequestMessage can
        // be sent only once. Each invocation creates a new one.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get("applianceSlots")
        });
        
        return this.SendRequestAndParseJsonContent<IEnumerable<ApplianceSlot>>(requestFactory);
    }
    
    public Task<ApplianceSlot> GetById(Guid applianceSlotId)
    {
        // The id becomes the final path segment in its default hyphenated Guid form.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get($"applianceSlots/{applianceSlotId}")
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceSlot>(requestFactory);
    }
    
    public Task<ApplianceSlot> Create(CreateApplianceSlotRequest request)
    {
        // The request object is serialized as the JSON body and posted to the collection route.
        // The created slot is parsed from the response.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Post,
            RequestUri = this.uriProvider.Get("applianceSlots"),
            Content = base.AsJsonContent(request)
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceSlot>(requestFactory);
    }
}
