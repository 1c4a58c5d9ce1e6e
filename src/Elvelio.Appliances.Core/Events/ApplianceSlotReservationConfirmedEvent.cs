/*
 * Reports that a slot reservation was confirmed. The event is namespaced by the appliance id in
 * the reservation. It can be built either through the reservation constructor or through the
 * parameterless one plus an initializer; its serialization form uses the latter.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotReservationConfirmedEvent() : IEvent, INamespacedEvent, ISerializableData {
    /// <summary>
    /// SetsRequiredMembers tells the compiler that this constructor fills Reservation. Without it,
    /// every call would also need an initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ApplianceSlotReservationConfirmedEvent(ApplianceSlotReservation reservation)
        : this() {
        Reservation = reservation;
    }

    public required ApplianceSlotReservation Reservation { get; init; }

    public string Namespace => Reservation.ApplianceId.ToString();

    public ISerialization GetSerialization()
        => new ApplianceSlotReservationConfirmedEventSerialization() {
            Reservation = Reservation.SerializeToByteArray()
        };
}

public class ApplianceSlotReservationConfirmedEventSerialization : ISerialization<ApplianceSlotReservationConfirmedEvent> {
    public required byte[] Reservation { get; init; }

    /// <summary>
    /// Uses the parameterless constructor, so the required Reservation has to be set in the
    /// initializer here.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotReservationConfirmedEvent() {
            Reservation = Reservation.Deserialize<ApplianceSlotReservation>()
        };
}
