/*
 * Records which peripheral and service a named serial port is assigned to. The attributed
 * constructor fills every required member, so it can be called directly.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Metadata.Models;

public class SerialPortBindingMetadata
{
    public SerialPortBindingMetadata()
    {
    }

    [SetsRequiredMembers]
    public SerialPortBindingMetadata(string portName, string peripheral, string service)
    {
        PortName = portName;
        Peripheral = peripheral;
        Service = service;
    }

    public required string PortName { get; init; }

    public required string Peripheral { get; init; }

    public required string Service { get; init; }
}
