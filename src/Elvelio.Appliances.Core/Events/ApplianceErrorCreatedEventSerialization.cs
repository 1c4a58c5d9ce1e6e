/*
 * Byte-array form of ApplianceErrorCreatedEvent. Deserialize restores the error and hands it to
 * the event's single constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorCreatedEventSerialization : ISerialization<ApplianceErrorCreatedEvent>
    {
        public required byte[] Error { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceErrorCreatedEvent(Error.Deserialize<ApplianceError>());
        }
    }
}
