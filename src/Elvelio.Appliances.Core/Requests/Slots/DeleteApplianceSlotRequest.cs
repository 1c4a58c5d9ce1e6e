/*
 * Names the slot to delete and the customer scope; the constructor sets both required ids, so no
 * initializer is needed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Slots;

public class DeleteApplianceSlotRequest
{
    [SetsRequiredMembers]
    public DeleteApplianceSlotRequest(Guid applianceSlotId, Guid customerId)
    {
        this.ApplianceSlotId = applianceSlotId;
        this.CustomerId = customerId;
    }

    public required Guid ApplianceSlotId { get; init; }

    public required Guid CustomerId { get; init; }
}
