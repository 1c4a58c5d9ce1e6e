/*
 * Update input reuses the create fields and adds the slot Id; the scoped variant copies all four
 * fields and attaches the customer id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Slots;

public class UpdateApplianceSlotRequest : CreateApplianceSlotRequest
{
    public required Guid Id { get; init; }
}

public class UpdateApplianceSlotScopedRequest : UpdateApplianceSlotRequest, IScopedRequest
{
    [SetsRequiredMembers]
    public UpdateApplianceSlotScopedRequest(UpdateApplianceSlotRequest request, Guid customerId)
    {
        // SetsRequiredMembers skips the compiler check, so a field added to the request is dropped
        // unless copied here too.
        this.CustomerId = customerId;
        this.Id = request.Id;
        this.Index = request.Index;
        this.SlotGroupId = request.SlotGroupId;
        this.SubjectId = request.SubjectId;
    }

    public required Guid CustomerId { get; init; }
}
