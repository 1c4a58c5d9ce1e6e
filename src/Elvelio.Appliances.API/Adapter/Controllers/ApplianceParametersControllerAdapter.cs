/*
 * Reads and saves appliance parameters whose shape depends on the appliance model. Each route is
 * placed under that model's family/segment-version prefix by the Get extension. Responses are
 * typed as the abstract ApplianceParameters, and a converter registered here maps model types to
 * concrete subclasses.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Elvelio.Appliances.Core.Requests.Parameters;
using Elvelio.Tools.Application.Adapter.Http;
using Elvelio.Tools.Serialization.JsonConverters.Polymorphism;
using Newtonsoft.Json;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public partial class ApplianceParametersControllerAdapter : HttpAdapter
{
    private readonly IHttpAdapterUriProvider uriProvider;

    /// <summary>
    /// Pairs each model type with its concrete parameters class: BelravikV1 with
    /// BelravikV1ApplianceParameters and LineV1 with LineV1ApplianceParameters. Models not added
    /// here have no mapping in this converter.
    /// </summary>
    private static readonly JsonConverter ApplianceParametersConverter =
        new PolymorphicConverterBuilder<ApplianceParameters, ApplianceModelType>()
            .Add<BelravikV1ApplianceParameters>(ApplianceModelType.BelravikV1)
            .Add<LineV1ApplianceParameters>(ApplianceModelType.LineV1)
            .Build();
    
    /// <summary>
    /// The model picks the URL prefix, so listing for one model only reaches that model's
    /// parameters route.
    /// </summary>
    public Task<IEnumerable<ApplianceParameters>> List(ApplianceModelType model)
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = uriProvider.Get(model, "parameters")
        });
        
        return this.SendRequestAndParseJsonContent<IEnumerable<ApplianceParameters>>(requestFactory);
    }
    
    /// <summary>
    /// The route comes from request.Type, so the URL prefix always matches the model named in the
    /// posted body.
    /// </summary>
    public Task<ApplianceParameters> Save(SaveApplianceParametersRequest request)
    {
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Post,
            RequestUri = uriProvider.Get(request.Type, "parameters"),
            Content = base.AsJsonContent(request)
        });
        
        return this.SendRequestAndParseJsonContent<ApplianceParameters>(requestFactory);
    }
}
