/*
 * Keeps the list of port bindings for a session. Bind and Unbind change the list in place and
 * return the same instance, so calls can be chained before the result is saved.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Metadata.Models;

public class SerialPortPeripheralsMetadata
{
    public SerialPortPeripheralsMetadata()
    {
    }

    [SetsRequiredMembers]
    public SerialPortPeripheralsMetadata(SessionMetadata session)
    {
        Session = session;
    }

    public required SessionMetadata Session { get; init; }

    public List<SerialPortBindingMetadata> Bindings { get; init; } = [];

    /// <summary>
    /// Removes only the first binding with that exact port name; an unknown name leaves the list
    /// unchanged.
    /// </summary>
    public SerialPortPeripheralsMetadata Unbind(string portName)
    {
        var bindingIndex = Bindings.FindIndex(binding => binding.PortName == portName);
        if (bindingIndex >= 0)
        {
            Bindings.RemoveAt(bindingIndex);
        }

        return this;
    }

    /// <summary>
    /// Replaces an existing binding for the port at its current position, or appends a new one, so
    /// using Bind alone keeps one binding per port name.
    /// </summary>
    public SerialPortPeripheralsMetadata Bind(string portName, string peripheral, string service)
    {
        var bindingIndex = Bindings.FindIndex(binding => binding.PortName == portName);
        var binding = new SerialPortBindingMetadata(portName, peripheral, service);

        if (bindingIndex < 0)
        {
            Bindings.Add(binding);
        }
        else
        {
            Bindings[bindingIndex] = binding;
        }

        return this;
    }
}
