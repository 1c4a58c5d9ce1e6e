/*
 * Error context for a dimmed ultraviolet filter that carries no data beyond its type, so its
 * serialization is an empty object.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Errors
{
    public class UltravioletFilterDimmedErrorContext : ApplianceErrorContext
    {
        public override ApplianceErrorContextType Type => ApplianceErrorContextType.UltravioletFilterDimmed;

        public override ISerialization GetSerialization()
        {
            return new UltravioletFilterDimmedErrorContextSerialization();
        }
    }
}
