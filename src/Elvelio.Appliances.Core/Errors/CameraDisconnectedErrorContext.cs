/*
 * Represents a camera disconnection as an appliance error context that holds no data of its own.
 * Its serialization form is empty, and its Deserialize simply builds a new instance, so a round
 * trip only keeps the error type.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors;

public class CameraDisconnectedErrorContext : ApplianceErrorContext {
    public override ApplianceErrorContextType Type
        => ApplianceErrorContextType.CameraDisconnected;

    public override ISerialization GetSerialization()
        => new CameraDisconnectedErrorContextSerialization();
}

public class CameraDisconnectedErrorContextSerialization : ISerialization<CameraDisconnectedErrorContext> {
    public ISerializableData Deserialize()
        => new CameraDisconnectedErrorContext();
}
