/*
 * Observation whose value and target are strings; serialization copies both strings directly, and
 * Deserialize rebuilds a TextAttributeObservation from them.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status;

public class TextAttributeObservation : AttributeObservation<string>
{
    public TextAttributeObservation()
    {
    }

    /// <summary>
    /// Both strings are required, so callers either pass them here or set both in an initializer
    /// after the parameterless constructor.
    /// </summary>
    [SetsRequiredMembers]
    public TextAttributeObservation(string value, string target) : base(value, target)
    {
    }

    public override ISerialization GetSerialization()
    {
        return new TextAttributeObservationSerialization
        {
            Value = this.Value, Target = this.Target
        };
    }
}

public class TextAttributeObservationSerialization : AttributeObservationSerialization<TextAttributeObservation, string>
{
    public override ISerializableData Deserialize()
    {
        return new TextAttributeObservation
        {
            Value = this.Value, Target = this.Target
        };
    }
}
