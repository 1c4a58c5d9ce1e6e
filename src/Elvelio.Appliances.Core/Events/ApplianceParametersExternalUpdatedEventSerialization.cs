/*
 * Byte-array form of ApplianceParametersExternalUpdatedEvent. Deserialize restores the parameters
 * first, then the appliance, and combines them through the event's two-argument constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceParametersExternalUpdatedEventSerialization : ISerialization<ApplianceParametersExternalUpdatedEvent>
    {
        public required byte[] Parameters { get; init; }
        public required byte[] Appliance { get; init; }

        public ISerializableData Deserialize()
        {
            var parameters = Parameters.Deserialize<ApplianceParameters>();
            var appliance = Appliance.Deserialize<Appliance>();

            return new ApplianceParametersExternalUpdatedEvent(parameters, appliance);
        }
    }
}
