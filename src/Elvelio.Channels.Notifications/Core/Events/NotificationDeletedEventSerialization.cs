/*
 * Byte-array payload for NotificationDeletedEvent; Deserialize reads the bytes back as an
 * INotification and wraps it in a fresh deleted event.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationDeletedEventSerialization : Tools.Serialization.ISerialization<NotificationDeletedEvent>
{
    public required byte[] Notification { get; init; }

    public Tools.Serialization.ISerializableData Deserialize() => new NotificationDeletedEvent(Notification.Deserialize<INotification>());
}
