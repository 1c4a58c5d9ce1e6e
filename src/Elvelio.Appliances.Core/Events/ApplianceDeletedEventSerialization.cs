/*
 * Byte-array form of ApplianceDeletedEvent. Deserialize restores the appliance and sets it through
 * an object initializer on the parameterless constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceDeletedEventSerialization : ISerialization<ApplianceDeletedEvent>

    {
        public required byte[] Appliance { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceDeletedEvent
            {
                Appliance = Appliance.Deserialize<Appliance>()
            };
        }
    }
}
