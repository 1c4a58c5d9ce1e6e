/*
 * Byte-array form of ApplianceParametersCreatedEvent. Deserialize restores the parameters and
 * rebuilds the event through its constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceParametersCreatedEventSerialization : ISerialization<ApplianceParametersCreatedEvent>

    {
        public required byte[] Parameters { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceParametersCreatedEvent(Parameters.Deserialize<ApplianceParameters>());
        }
    }
}
