/*
 * Asks for the calibrations of a set of slot groups to be deleted, in the context of one procedure
 * and one customer. The event carries plain Guids, so its serialization form copies them directly
 * without a byte-array step. It implements neither namespacing nor live scopes.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationsDeletionRequestedEvent(
    Guid procedureId,
    IEnumerable<Guid> slotGroupIds,
    Guid customerId)
    : IEvent, ISerializableData {
    public Guid ProcedureId { get; } = procedureId;
    /// <summary>
    /// The spread copies the incoming sequence into a new list once, at construction, so later
    /// changes to the caller's collection or a lazy query are not seen.
    /// </summary>
    public IReadOnlyList<Guid> SlotGroupIds { get; } = [..slotGroupIds];
    public Guid CustomerId { get; } = customerId;

    public ISerialization GetSerialization()
        => new ApplianceSlotGroupCalibrationsDeletionRequestedEventSerialization() {
            ProcedureId = ProcedureId,
            SlotGroupIds = SlotGroupIds.ToArray(),
            CustomerId = CustomerId
        };
}

public class ApplianceSlotGroupCalibrationsDeletionRequestedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationsDeletionRequestedEvent> {
    public required Guid ProcedureId;
    /// <summary>
    /// The three members are public required fields rather than init properties. Deserialize hands
    /// the array back to the constructor, which copies it again.
    /// </summary>
    public required Guid[] SlotGroupIds;
    public required Guid CustomerId;

    public ISerializableData Deserialize()
        => new ApplianceSlotGroupCalibrationsDeletionRequestedEvent(ProcedureId, SlotGroupIds, CustomerId);
}
