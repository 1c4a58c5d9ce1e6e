/*
 * Event for a changed appliance error, sent to the error's customer and appliance scopes and
 * serialized as the error's bytes. Unlike the created and normalized error events, it produces no
 * notification request.
 */
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using Elvelio.Channels.SignalR.Scopes;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorUpdatedEvent : IScopedEvent 
    {
        [SetsRequiredMembers]
        public ApplianceErrorUpdatedEvent(ApplianceError error)
        {
            Error = error;
        }

        public required ApplianceError Error { get; init; }
        public IEnumerable<ILiveEventScope> Scopes => new ILiveEventScope[]
        {
            new CustomerScope(Error.CustomerId),
            new ApplianceScope(Error.ApplianceId),
        };

        /// <summary>
        /// Only the error itself is stored. After deserialization, the scopes are recomputed from
        /// it.
        /// </summary>
        public ISerialization GetSerialization()
        {
            return new ApplianceErrorUpdatedEventSerialization()
            {
                Error = Error.SerializeToByteArray(),
            };
        }
    }
}
