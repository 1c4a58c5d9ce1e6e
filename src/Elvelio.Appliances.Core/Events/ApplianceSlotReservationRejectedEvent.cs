/*
 * Reports that a slot reservation was rejected. It carries only the reservation, serialized to
 * bytes, and has no namespace or live scopes. The parameterless constructor plus an initializer is
 * how its serialization form rebuilds it.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotReservationRejectedEvent() : IEvent, ISerializableData {
    /// <summary>
    /// Lets callers pass the reservation directly. Otherwise the required Reservation must come
    /// from an object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ApplianceSlotReservationRejectedEvent(ApplianceSlotReservation reservation)
        : this() {
        Reservation = reservation;
    }

    public required ApplianceSlotReservation Reservation { get; init; }

    public ISerialization GetSerialization()
        => new ApplianceSlotReservationRejectedEventSerialization() {
            Reservation = Reservation.SerializeToByteArray()
        };
}

public class ApplianceSlotReservationRejectedEventSerialization : ISerialization<ApplianceSlotReservationRejectedEvent> {
    public required byte[] Reservation { get; init; }

    /// <summary>
    /// Rebuilds through the parameterless constructor and an initializer rather than through the
    /// reservation constructor.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotReservationRejectedEvent() {
            Reservation = Reservation.Deserialize<ApplianceSlotReservation>()
        };
}
