/*
 * Input for creating a slot, and a scoped variant that copies every field from it and adds the
 * customer id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Requests.Slots;

public class CreateApplianceSlotRequest
{
    /// <summary>
    /// Nullable, so a slot may be created with no subject.
    /// </summary>
    public Guid? SubjectId { get; init; }

    public required Guid SlotGroupId { get; init; }

    public required int Index { get; init; }
}

public class CreateApplianceSlotScopedRequest : CreateApplianceSlotRequest, IScopedRequest
{
    [SetsRequiredMembers]
    public CreateApplianceSlotScopedRequest(CreateApplianceSlotRequest request, Guid customerId)
    {
        // SetsRequiredMembers turns off the required-member check, so a field added later must be
        // copied here by hand.
        this.CustomerId = customerId;
        this.Index = request.Index;
        this.SlotGroupId = request.SlotGroupId;
        this.SubjectId = request.SubjectId;
    }

    public required Guid CustomerId { get; init; }
}
