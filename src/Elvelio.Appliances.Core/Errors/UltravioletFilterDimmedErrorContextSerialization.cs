/*
 * Empty serialized form, so Deserialize has nothing to restore and returns a new context each
 * time.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors
{
    public class UltravioletFilterDimmedErrorContextSerialization
        : ISerialization<UltravioletFilterDimmedErrorContext>
    {
        public ISerializableData Deserialize()
        {
            return new UltravioletFilterDimmedErrorContext();
        }
    }
}
