/*
 * Byte-array form of ApplianceErrorNotificationCreatedEvent. Deserialize restores the notification
 * and wraps it in a new event through the event's constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorNotificationCreatedEventSerialization : ISerialization<ApplianceErrorNotificationCreatedEvent>
    {
        public required byte[] Notification { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceErrorNotificationCreatedEvent(Notification.Deserialize<ApplianceErrorNotification>());
        }
    }
}
