/*
 * Asks for a reserved slot to be released. The event carries only the reservation, serialized to
 * bytes for transport. Unlike the released event, it has no namespace and no live scopes.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotReleaseRequestedEvent(ApplianceSlotReservation reservation) : IEvent, ISerializableData {
    public ApplianceSlotReservation Reservation { get; } = reservation;

    public ISerialization GetSerialization()
        => new ApplianceSlotReleaseRequestedEventSerialization() {
            Reservation = Reservation.SerializeToByteArray()
        };
}

public class ApplianceSlotReleaseRequestedEventSerialization : ISerialization<ApplianceSlotReleaseRequestedEvent> {
    /// <summary>
    /// A required public field holding the serialized reservation. Deserialize reads it back into
    /// an ApplianceSlotReservation.
    /// </summary>
    public required byte[] Reservation;

    public ISerializableData Deserialize()
        => new ApplianceSlotReleaseRequestedEvent(Reservation.Deserialize<ApplianceSlotReservation>());
}
