/*
 * Event that carries a notification request rather than a stored notification; it implements
 * IEvent, not IScopedEvent, so it defines no Scopes, and it serializes the request to bytes.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationRequestedEvent : Tools.Communication.IEvent
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public NotificationRequestedEvent(INotificationRequest request)
    {
        Request = request;
    }

    public required INotificationRequest Request { get; init; }

    public Tools.Serialization.ISerialization GetSerialization() => new NotificationRequestedEventSerialization
    {
        Request = Request.SerializeToByteArray()
    };
}
