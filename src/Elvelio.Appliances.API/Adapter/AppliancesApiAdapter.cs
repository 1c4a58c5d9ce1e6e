/*
 * Entry point for the appliances API. This authenticated adapter hands out one controller adapter
 * per resource area, and all of them share its dispatcher and URI provider. It also defines an
 * extension that prefixes paths with an appliance model's family, segment and version, so
 * model-specific routes resolve under their own prefix.
 */
using Elvelio.Appliances.API.Adapter.Controllers;
using Elvelio.Appliances.Core;
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter;

public class AppliancesApiAdapter : AuthenticatedHttpAdapter
{
    private readonly AuthenticatedHttpRequestDispatcher httpRequestDispatcher;
    private readonly IHttpAdapterUriProvider uriProvider;
    
    public AppliancesApiAdapter(
        AuthenticatedHttpRequestDispatcher httpRequestDispatcher, 
        HttpAdapterUriProvider<AppliancesApiAdapter> uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.httpRequestDispatcher = httpRequestDispatcher;
        this.uriProvider = uriProvider;
    }
    
    /// <summary>
    /// Each property access builds a new controller adapter and nothing is cached. They are cheap
    /// because they only hold the shared dispatcher and URI provider.
    /// </summary>
    public AppliancesControllerAdapter Core =>
        new (this.httpRequestDispatcher, this.uriProvider);
    
    public FirmwaresControllerAdapter Firmwares =>
        new (this.httpRequestDispatcher, this.uriProvider);
    
    public ApplianceParametersControllerAdapter Parameters =>
        new (this.httpRequestDispatcher, this.uriProvider);
    
    public ApplianceSlotGroupsControllerAdapter SlotGroups =>
        new (this.httpRequestDispatcher, this.uriProvider);
    
    public ApplianceSlotsControllerAdapter Slots =>
        new (this.httpRequestDispatcher, this.uriProvider);
}

internal static class AppliancesApiAdapterExtensions
{
    public static Uri Get(this IHttpAdapterUriProvider uriProvider, ApplianceModelType model, string path)
    {
        var modelVersion = model.GetVersion();
        var modelFamily = model.GetFamily().ToString();
        var modelSegment = model.GetSegment().ToString();
        // For a model whose family is Belravik, segment Core and version 1, the prefix is
        // "Belravik/Core-v1".
        var prefix = $"{modelFamily}/{modelSegment}-v{modelVersion}";

        // Leading slashes are stripped so the join below yields one separator. For example,
        // "/parameters" becomes "Belravik/Core-v1/parameters" before the base provider resolves
        // it.
        var pathCorrected = path.TrimStart('/');
        
        return uriProvider.Get(prefix + "/" + pathCorrected);
    }
}
