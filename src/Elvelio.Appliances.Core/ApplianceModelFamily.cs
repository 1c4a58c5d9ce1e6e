/*
 * Appliance model families, each tagged with a serial code identifier attribute.
 */
using Elvelio.Appliances.Core.Attributes;

namespace Elvelio.Appliances.Core
{
    public enum ApplianceModelFamily
    {
        [SerialCodeIdentifier("PRS")]
        Belravik
    }
}
