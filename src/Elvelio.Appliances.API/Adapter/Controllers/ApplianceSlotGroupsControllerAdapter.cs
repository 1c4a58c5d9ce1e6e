/*
 * Client for the applianceSlotGroups endpoints: list all, fetch one by id, and create. Each method
 * wraps message construction in a factory lambda and hands it to the base adapter, which sends it
 * and deserializes the JSON response.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.SlotGroups;
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public class ApplianceSlotGroupsControllerAdapter : HttpAdapter
{
    /// <summary>
    /// Paths used here are plain relative segments with no model prefix, unlike the parameters
    /// adapter.
    /// </summary>
    private readonly IHttpAdapterUriProvider uriProvider;
    
    public ApplianceSlotGroupsControllerAdapter(
        HttpRequestDispatcher httpRequestDispatcher,
        IHttpAdapterUriProvider uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }
    
    public Task<IEnumerable<ApplianceSlotGroup>> List()
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get("applianceSlotGroups")
        });
        
        return this.SendRequestAndParseJsonContent<IEnumerable<ApplianceSlotGroup>>(requestFactory);
    }
    
    public Task<ApplianceSlotGroup> GetById(Guid applianceSlotGroupId)
    {
        // The Guid goes into the path in its default hyphenated form, for example
        // applianceSlotGroups/3f2504e0-4f89-11d3-9a0c-0305e82c3301.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get($"applianceSlotGroups/{applianceSlotGroupId}")
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceSlotGroup>(requestFactory);
    }
    
    public Task<ApplianceSlotGroup> Create(CreateApplianceSlotGroupRequest request)
    {
        // AsJsonContent runs inside the lambda, so every message the factory builds gets freshly
        // serialized content.
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Post,
            RequestUri = this.uriProvider.Get("applianceSlotGroups"),
            Content = base.AsJsonContent(request)
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceSlotGroup>(requestFactory);
    }
}
