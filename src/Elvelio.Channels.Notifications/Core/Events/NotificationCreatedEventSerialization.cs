/*
 * Wire form of NotificationCreatedEvent: it holds the notification as bytes, and Deserialize
 * rebuilds the notification and wraps it in a new event.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationCreatedEventSerialization : Tools.Serialization.ISerialization<NotificationCreatedEvent>
{
    public required byte[] Notification { get; init; }

    public Tools.Serialization.ISerializableData Deserialize() => new NotificationCreatedEvent(Notification.Deserialize<INotification>());
}
