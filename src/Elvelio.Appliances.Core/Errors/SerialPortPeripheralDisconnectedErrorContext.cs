/*
 * Records which serial port and which peripheral were disconnected, as an appliance error context.
 * GetSerialization copies both strings into a separate serialization form.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors;

public class SerialPortPeripheralDisconnectedErrorContext() : ApplianceErrorContext {
    /// <summary>
    /// SetsRequiredMembers lets callers use this two-argument constructor without an initializer. A
    /// call to the parameterless primary constructor must instead set both required properties in
    /// an object initializer, or it will not compile.
    /// </summary>
    [SetsRequiredMembers]
    public SerialPortPeripheralDisconnectedErrorContext(string portName, string peripheralIdentifier) : this() {
        PortName = portName;
        PeripheralIdentifier = peripheralIdentifier;
    }

    public required string PortName { get; init; }
    public required string PeripheralIdentifier { get; init; }

    public override ApplianceErrorContextType Type
        => ApplianceErrorContextType.SerialPortPeripheralDisconnected;

    public override ISerialization GetSerialization()
        => new SerialPortPeripheralDisconnectedErrorContextSerialization() {
            PortName = PortName,
            PeripheralIdentifier = PeripheralIdentifier
        };
}
