/*
 * Serialized form of the error context for a disconnected serial port peripheral, holding the port
 * name and peripheral identifier. Deserialize copies both strings unchanged into a new context.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors
{
    public class SerialPortPeripheralDisconnectedErrorContextSerialization
        : ISerialization<SerialPortPeripheralDisconnectedErrorContext>
    {
        public required string PortName
        {
            get;
            init;
        }

        public required string PeripheralIdentifier
        {
            get;
            init;
        }

        public ISerializableData Deserialize()
        {
            return new SerialPortPeripheralDisconnectedErrorContext
            {
                PortName = this.PortName,
                PeripheralIdentifier = this.PeripheralIdentifier,
            };
        }
    }
}
