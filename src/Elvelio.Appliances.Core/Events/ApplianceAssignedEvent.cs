/*
 * Represents an appliance being reassigned from one customer to another, holding the origin and
 * the assigned appliance plus each one's customer id. GetSerialization packs the two appliances
 * into byte arrays, and GetAlternativeForms restates the move as a creation of the assigned
 * appliance followed by a deletion of the origin appliance.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceAssignedEvent : IPolymorphicEvent
    {
        public ApplianceAssignedEvent()
        {
        }

        [SetsRequiredMembers]
        public ApplianceAssignedEvent(Appliance assignedAppliance, Appliance originAppliance)
        {
            AssignedAppliance = assignedAppliance;
            OriginAppliance = originAppliance;
            // The customer ids are read from the appliances here. The serialization form stores
            // only the two appliances, so it rebuilds these ids by calling this constructor.
            OriginCustomerId = originAppliance.CustomerId;
            AssignedCustomerId = assignedAppliance.CustomerId;
        }

        public required Appliance OriginAppliance { get; init; }
        public required Appliance AssignedAppliance { get; init; }
        public required Guid OriginCustomerId { get; init; }
        public required Guid AssignedCustomerId { get; init; }

        public ISerialization GetSerialization()
        {
            return new ApplianceAssignedEventSerialization()
            {
                Assigned = AssignedAppliance.SerializeToByteArray(),
                Origin = OriginAppliance.SerializeToByteArray()
            };
        }

        public IEnumerable<IEvent> GetAlternativeForms()
        {
            yield return new ApplianceCreatedEvent(AssignedAppliance);
            yield return new ApplianceDeletedEvent(OriginAppliance);
        }
    }
}
