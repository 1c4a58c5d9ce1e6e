/*
 * Explicit values keep Off as 0 and On as 1 even if the members are reordered.
 */
namespace Elvelio.Appliances.Core
{
    public enum AppliancePowerStatus
    {
        Off = 0,
        On = 1
    }
}
