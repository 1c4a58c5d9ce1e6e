/*
 * Live event sent when a notification has been read; unlike the created and deleted events, it is
 * addressed by ViewedBy rather than UserId, and it serializes through
 * NotificationReadEventSerialization.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationReadEvent : IScopedEvent
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public NotificationReadEvent(INotification notification)
    {
        Notification = notification;
    }

    public required INotification Notification { get; init; }

    public IEnumerable<ILiveEventScope> Scopes
    {
        get
        {
            // If ViewedBy is null, the sequence is empty, so no scope receives the event.
            if(Notification.ViewedBy.HasValue)
                yield return new UserScope(Notification.CustomerId, Notification.ViewedBy.Value);
        }
    }

    public Tools.Serialization.ISerialization GetSerialization() => new NotificationReadEventSerialization
    {
        Notification = Notification.SerializeToByteArray()
    };
}
