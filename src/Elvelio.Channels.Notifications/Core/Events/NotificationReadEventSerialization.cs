/*
 * Payload for NotificationReadEvent that keeps the notification as bytes; Deserialize restores it
 * and builds a new read event around it.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationReadEventSerialization : Tools.Serialization.ISerialization<NotificationReadEvent>
{
    public required byte[] Notification { get; init; }

    public Tools.Serialization.ISerializableData Deserialize() => new NotificationReadEvent(Notification.Deserialize<INotification>());
}
