/*
 * Event for an appliance error that has returned to normal, sent to both the error's customer
 * scope and its appliance scope. GetSerialization stores the error as bytes, and
 * GetAlternativeForms yields a single success notification request for the customer.
 */
using Elvelio.Channels.Notifications.Core;
using Elvelio.Channels.Notifications.Core.Events;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using Elvelio.Channels.SignalR.Scopes;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorNormalizedEvent : IScopedEvent, IPolymorphicEvent
    {
        /// <summary>
        /// Deserialization builds the event through this constructor as well.
        /// </summary>
        [SetsRequiredMembers]
        public ApplianceErrorNormalizedEvent(ApplianceError error)
        {
            Error = error;
        }

        public required ApplianceError Error { get; init; }

        public IEnumerable<ILiveEventScope> Scopes => new ILiveEventScope[]
        {
            new CustomerScope(Error.CustomerId),
            new ApplianceScope(Error.ApplianceId),
        };

        public ISerialization GetSerialization()
        {
            return new ApplianceErrorNormalizedEventSerialization()
            {
                Error = Error.SerializeToByteArray(),
            };
        }

        public IEnumerable<IEvent> GetAlternativeForms()
        {
            // This request has the same shape as the one for a new error, but uses Success as the
            // variant and errorNormalization in its keys. The link still carries applianceId and
            // errorId, so it points to the same error details.
            yield return new NotificationRequestedEvent(new NotificationRequest
            {
                CustomerId = Error.CustomerId,
                AssetId = null,
                UserId = null,
                Variant = NotificationVariant.Success,
                Icon = NotificationIcon.Entity,
                Link = new NotificationContent("appliances.applianceErrorDetails", new NotificationContentParameter("applianceId", Error.ApplianceId.ToString()), new NotificationContentParameter("errorId", Error.Id.ToString())),
                Title = new NotificationContent($"notifications.appliances.errorNormalization.title.{Error.Context.Type}"),
                Message = new NotificationContent($"notifications.appliances.errorNormalization.message.{Error.Context.Type}")
            });
        }
    }
}
