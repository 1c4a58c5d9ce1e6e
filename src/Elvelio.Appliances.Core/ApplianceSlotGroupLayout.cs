/*
 * The three slot group layouts an appliance can use.
 */
namespace Elvelio.Appliances.Core
{
    public enum ApplianceSlotGroupLayout
    {
        BelravikGps,
        BelravikAbs5,
        BelravikPolar5
    }
}
