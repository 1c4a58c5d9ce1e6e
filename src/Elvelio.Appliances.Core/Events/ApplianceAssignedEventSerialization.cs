/*
 * Byte-array form of ApplianceAssignedEvent. Deserialize restores both appliances and passes them
 * to the event's constructor, which derives the two customer ids from them again.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceAssignedEventSerialization : ISerialization<ApplianceAssignedEvent>
    {
        public required byte[] Assigned { get; init; }
        public required byte[] Origin { get; init; }

        public ISerializableData Deserialize()
        {
            var assignedAppliance = Assigned.Deserialize<Appliance>();
            var originAppliance = Origin.Deserialize<Appliance>();

            return new ApplianceAssignedEvent(assignedAppliance, originAppliance);
        }
    }
}
