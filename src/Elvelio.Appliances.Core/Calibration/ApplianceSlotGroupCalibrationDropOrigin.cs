/*
 * Tells whether a slot group calibration drop was detected or drawn.
 */
namespace Elvelio.Appliances.Core.Calibration
{
    public enum ApplianceSlotGroupCalibrationDropOrigin
    {
        Detected,
        Drawn
    }
}
