/*
 * Live event for a deleted notification, routed and serialized like the created event: Scopes
 * chooses recipients, and GetSerialization stores the notification bytes for
 * NotificationDeletedEventSerialization.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Channels.Notifications.Core.Events;

public class NotificationDeletedEvent : IScopedEvent
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public NotificationDeletedEvent(INotification notification)
    {
        Notification = notification;
    }

    public required INotification Notification { get; init; }

    public IEnumerable<ILiveEventScope> Scopes
    {
        get
        {
            // The two conditions are opposites, so the sequence always has one element: a
            // notification without UserId goes to its CustomerScope, and one with UserId goes to
            // that user's UserScope.
            if (!Notification.UserId.HasValue)
                yield return new CustomerScope(Notification.CustomerId);

            if (Notification.UserId.HasValue)
                yield return new UserScope(Notification.CustomerId, Notification.UserId.Value);
        }
    }

    public Tools.Serialization.ISerialization GetSerialization() => new NotificationDeletedEventSerialization
    {
        Notification = Notification.SerializeToByteArray()
    };
}
