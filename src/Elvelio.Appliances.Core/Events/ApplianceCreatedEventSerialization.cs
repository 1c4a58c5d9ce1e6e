/*
 * Byte-array form of ApplianceCreatedEvent. Deserialize restores the appliance and sets it through
 * an object initializer rather than the one-argument constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceCreatedEventSerialization : ISerialization<ApplianceCreatedEvent>

    {
        public required byte[] Appliance { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceCreatedEvent
            {
                Appliance = Appliance.Deserialize<Appliance>()
            };
        }
    }
}
