using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors;

/// <summary>
/// What an appliance error is about; one subtype per <see cref="ApplianceErrorContextType"/>.
/// </summary>
public abstract class ApplianceErrorContext : ISerializableData
{
    public abstract ApplianceErrorContextType Type { get; }

    /// <summary>
    /// The default is the bare type name. Subtypes override it to add detail that tells instances
    /// of the same type apart.
    /// </summary>
    public virtual string Identifier => Type.ToString();

    public abstract ISerialization GetSerialization();
}
