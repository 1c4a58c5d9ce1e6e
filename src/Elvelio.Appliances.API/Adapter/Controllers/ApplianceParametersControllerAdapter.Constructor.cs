/*
 * Builds the adapter by passing the dispatcher and a one-element collection holding
 * ApplianceParametersConverter to the base constructor, then storing the URI provider in a field.
 */
using Elvelio.Tools.Application.Adapter.Http;

namespace Elvelio.Appliances.API.Adapter.Controllers;

public partial class ApplianceParametersControllerAdapter
{
    public ApplianceParametersControllerAdapter(
        HttpRequestDispatcher httpRequestDispatcher,
        IHttpAdapterUriProvider uriProvider
    ) : base(httpRequestDispatcher, [ApplianceParametersConverter])
    {
        this.uriProvider = uriProvider;
    }
}
