/*
 * Requests that carry the customer id they are scoped to.
 */
namespace Elvelio.Appliances.Core.Requests
{
    public interface IScopedRequest
    {
        Guid CustomerId { get; }
    }
}
