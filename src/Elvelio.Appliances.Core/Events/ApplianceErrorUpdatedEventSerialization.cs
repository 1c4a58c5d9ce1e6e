/*
 * Byte-array form of ApplianceErrorUpdatedEvent. Deserialize restores the error and passes it to
 * the event constructor.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events
{
    public class ApplianceErrorUpdatedEventSerialization : ISerialization<ApplianceErrorUpdatedEvent>
    {
        public required byte[] Error { get; init; }

        public ISerializableData Deserialize()
        {
            return new ApplianceErrorUpdatedEvent(Error.Deserialize<ApplianceError>());
        }
    }
}
