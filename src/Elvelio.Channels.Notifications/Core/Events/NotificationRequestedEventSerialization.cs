/*
 * Payload for NotificationRequestedEvent; Deserialize turns the request bytes back into an
 * INotificationRequest and wraps it in a new event.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationRequestedEventSerialization : Tools.Serialization.ISerialization<NotificationRequestedEvent>
{
    public required byte[] Request { get; init; }

    public Tools.Serialization.ISerializableData Deserialize() => new NotificationRequestedEvent(Request.Deserialize<INotificationRequest>());
}
