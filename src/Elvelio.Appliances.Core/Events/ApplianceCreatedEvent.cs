/*
 * Event that carries an appliance snapshot. It is sent to the live scope of the appliance's
 * customer and namespaced by the appliance id, and GetSerialization turns the appliance into a
 * byte array.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceCreatedEvent : IScopedEvent, INamespacedEvent
    {
        public ApplianceCreatedEvent()
        {
        }

        [SetsRequiredMembers]
        public ApplianceCreatedEvent(Appliance appliance)
        {
            Appliance = appliance;
        }

        public required Appliance Appliance { get; init; }
        /// <summary>
        /// A new scope array is built each time Scopes is read, always from the current
        /// Appliance.CustomerId.
        /// </summary>
        public IEnumerable<ILiveEventScope> Scopes => new[] { new CustomerScope(Appliance.CustomerId) };

        public string Namespace => Appliance.Id.ToString();

        public ISerialization GetSerialization()
        {
            return new ApplianceCreatedEventSerialization()
            {
                Appliance = Appliance.SerializeToByteArray()
            };
        }
    }
}
