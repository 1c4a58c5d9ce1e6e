/*
 * Lists firmwares, optionally narrowed by id, model or version. Each filter field that is set
 * becomes a query parameter on the firmwares route, and the JSON reply is parsed into Firmware
 * items.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Filters;
using Elvelio.Tools.Application.Adapter.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public class FirmwaresControllerAdapter : HttpAdapter
{
    private readonly IHttpAdapterUriProvider uriProvider;
    
    public FirmwaresControllerAdapter(
        HttpRequestDispatcher httpRequestDispatcher,
        IHttpAdapterUriProvider uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }

    /// <summary>
    /// A null filter, or one whose fields are all null, leaves the dictionary empty, so the request
    /// goes to plain "firmwares" with no query string.
    /// </summary>
    public Task<IEnumerable<Firmware>> List(FirmwaresFilter? filter = null)
    {
        var parameters = new Dictionary<string, string>();
        
        if (filter?.Id is not null)
        {
            parameters["id"] = filter.Id.Value.ToString();
        }

        if (filter?.Model is not null)
        {
            parameters["model"] = filter.Model.Value.ToString();
        }

        if (filter?.Version is not null)
        {
            parameters["version"] = filter.Version;
        }

        // QueryHelpers URL-encodes each key and value and appends them. With only Version "2.0"
        // set, the path becomes firmwares?version=2.0.
        var pathWithQuery = QueryHelpers.AddQueryString("firmwares", parameters);
        
        var requestFactory = new HttpRequestMessageProvider(() => new HttpRequestMessage
        {
            Method = HttpMethod.Get,
            RequestUri = this.uriProvider.Get(pathWithQuery)
        });
        
        return this.SendRequestAndParseJsonContent<IEnumerable<Firmware>>(requestFactory);
    }
}
