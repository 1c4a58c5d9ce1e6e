/*
 * Requests a reservation of an appliance slot. The event carries the reservation as bytes and is
 * neither namespaced nor scoped. Two constructors exist: one taking the reservation, and a
 * parameterless one that requires an initializer. The serialization form uses the parameterless
 * one.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotReservationRequestedEvent() : IEvent, ISerializableData {
    /// <summary>
    /// Chains to the parameterless primary constructor, then assigns Reservation.
    /// SetsRequiredMembers records that this constructor sets it.
    /// </summary>
    [SetsRequiredMembers]
    public ApplianceSlotReservationRequestedEvent(ApplianceSlotReservation reservation)
        : this() {
        Reservation = reservation;
    }

    public required ApplianceSlotReservation Reservation { get; init; }

    public ISerialization GetSerialization()
        => new ApplianceSlotReservationRequestedEventSerialization() {
            Reservation = Reservation.SerializeToByteArray()
        };
}

public class ApplianceSlotReservationRequestedEventSerialization : ISerialization<ApplianceSlotReservationRequestedEvent> {
    public required byte[] Reservation { get; init; }

    /// <summary>
    /// The required Reservation must be set here because the parameterless constructor leaves it
    /// unset.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotReservationRequestedEvent() {
            Reservation = Reservation.Deserialize<ApplianceSlotReservation>()
        };
}
