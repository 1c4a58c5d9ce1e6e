/*
 * Reports that a slot reservation has been released. The event is namespaced by the appliance id
 * taken from the reservation, has no live scopes, and carries the reservation as bytes in its
 * serialization form.
 */
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotReleasedEvent(ApplianceSlotReservation reservation) : IEvent, INamespacedEvent, ISerializableData {
    public ApplianceSlotReservation Reservation { get; } = reservation;

    /// <summary>
    /// The namespace is the reservation's ApplianceId as a string, so releases on one appliance
    /// share a namespace.
    /// </summary>
    public string Namespace => Reservation.ApplianceId.ToString();

    public ISerialization GetSerialization()
        => new ApplianceSlotReleasedEventSerialization() {
            Reservation = Reservation.SerializeToByteArray()
        };
}

public class ApplianceSlotReleasedEventSerialization : ISerialization<ApplianceSlotReleasedEvent> {
    /// <summary>
    /// Set in GetSerialization from SerializeToByteArray and read back in Deserialize.
    /// </summary>
    public required byte[] Reservation;

    public ISerializableData Deserialize()
        => new ApplianceSlotReleasedEvent(Reservation.Deserialize<ApplianceSlotReservation>());
}
