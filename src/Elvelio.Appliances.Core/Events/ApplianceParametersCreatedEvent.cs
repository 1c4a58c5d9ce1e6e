/*
 * Event for a new set of appliance parameters, serialized as the parameters' bytes. Both its
 * namespace and its single live scope are keyed by the parameters' id.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceParametersCreatedEvent : INamespacedEvent, IScopedEvent
    {
        [SetsRequiredMembers]
        public ApplianceParametersCreatedEvent(ApplianceParameters parameters)
        {
            Parameters = parameters;
        }

        public required ApplianceParameters Parameters { get; init; }

        public string Namespace => Parameters.Id.ToString();

        /// <summary>
        /// ApplianceScope receives Parameters.Id directly, and no customer scope is added, unlike
        /// the appliance events.
        /// </summary>
        public IEnumerable<ILiveEventScope> Scopes => new[] { new ApplianceScope(Parameters.Id) };

        public ISerialization GetSerialization()
        {
            return new ApplianceParametersCreatedEventSerialization()
            {
                Parameters = Parameters.SerializeToByteArray()
            };
        }
    }
}
