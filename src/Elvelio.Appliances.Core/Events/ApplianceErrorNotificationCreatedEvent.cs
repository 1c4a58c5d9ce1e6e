/*
 * Event that sends an appliance error notification to the live scopes of its customer and its
 * appliance. Unlike the error created and normalized events, it yields no alternative forms, and
 * GetSerialization only stores the notification as bytes.
 */
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using Elvelio.Channels.SignalR.Scopes;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorNotificationCreatedEvent : IScopedEvent
    {
        [SetsRequiredMembers]
        public ApplianceErrorNotificationCreatedEvent(ApplianceErrorNotification notification)
        {
            Notification = notification;
        }

        public required ApplianceErrorNotification Notification { get; init; }
        /// <summary>
        /// Scopes is rebuilt on each read from the notification's CustomerId and ApplianceId.
        /// </summary>
        public IEnumerable<ILiveEventScope> Scopes => new ILiveEventScope[]
        {
            new CustomerScope(Notification.CustomerId),
            new ApplianceScope(Notification.ApplianceId),
        };

        public ISerialization GetSerialization()
        {
            return new ApplianceErrorNotificationCreatedEventSerialization()
            {
                Notification = Notification.SerializeToByteArray()
            };
        }
    }
}
