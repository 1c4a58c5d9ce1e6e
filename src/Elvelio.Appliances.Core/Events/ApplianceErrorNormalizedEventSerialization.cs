/*
 * Byte-array form of ApplianceErrorNormalizedEvent. Deserialize restores the error and rebuilds
 * the event through its one constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorNormalizedEventSerialization : ISerialization<ApplianceErrorNormalizedEvent>
    {
        public required byte[] Error { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceErrorNormalizedEvent(Error.Deserialize<ApplianceError>());
        }
    }
}
