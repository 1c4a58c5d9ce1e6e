/*
 * Builds a full Uri from a configured base address and a relative path.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public interface IHttpAdapterUriProvider
{
    Uri Get(string parameter = "");
}
