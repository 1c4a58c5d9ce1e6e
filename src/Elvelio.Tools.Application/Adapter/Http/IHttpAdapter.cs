/*
 * Declares an interface with no members, usable only as a type marker.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public interface IHttpAdapter
{
}
