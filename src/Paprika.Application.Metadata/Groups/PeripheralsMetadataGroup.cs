/*
 * Holds the serial port peripherals unit and its paired default value.
 */
using Paprika.Application.Metadata.Models;
using Paprika.Application.Metadata.Units;

namespace Paprika.Application.Metadata.Groups;

public class PeripheralsMetadataGroup
{
    public DefaultMetadataUnit<SerialPortPeripheralsMetadata> SerialPort { get; } =
        new
        (
            new YamlFileMetadataUnit<SerialPortPeripheralsMetadata>("peripheralsSerialPort"),
            new SerialPortPeripheralsMetadata(ApplicationMetadata.Core.Session.Get().Result)
        );
}
