/*
 * Asks for the calibrations of a set of slot groups to be retired, tied to one procedure and one
 * customer. The event carries only Guids, which its serialization form copies directly. It is
 * neither namespaced nor scoped for live delivery, so it travels only through the plain event
 * path.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationsRetirementRequestedEvent(
    Guid procedureId,
    IEnumerable<Guid> slotGroupIds,
    Guid customerId)
    : IEvent, ISerializableData {
    public Guid ProcedureId { get; } = procedureId;
    /// <summary>
    /// Copies the sequence into a new list when the event is built. For example, passing a query
    /// over three ids runs that query exactly once and stores three Guids.
    /// </summary>
    public IReadOnlyList<Guid> SlotGroupIds { get; } = [..slotGroupIds];
    public Guid CustomerId { get; } = customerId;

    public ISerialization GetSerialization()
        => new ApplianceSlotGroupCalibrationsRetirementRequestedEventSerialization() {
            ProcedureId = ProcedureId,
            SlotGroupIds = SlotGroupIds.ToArray(),
            CustomerId = CustomerId
        };
}

public class ApplianceSlotGroupCalibrationsRetirementRequestedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationsRetirementRequestedEvent> {
    public required Guid ProcedureId;
    /// <summary>
    /// Required fields mean an initializer that leaves out any of the three will not compile.
    /// </summary>
    public required Guid[] SlotGroupIds;
    public required Guid CustomerId;

    public ISerializableData Deserialize()
        => new ApplianceSlotGroupCalibrationsRetirementRequestedEvent(ProcedureId, SlotGroupIds, CustomerId);
}
