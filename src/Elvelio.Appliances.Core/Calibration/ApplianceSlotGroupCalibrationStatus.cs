/*
 * States a slot group calibration can be in, from Requested to Validated or Failed.
 */
namespace Elvelio.Appliances.Core.Calibration
{
    public enum ApplianceSlotGroupCalibrationStatus
    {
        Requested,
        Scanning,
        Detected,
        Validated,
        Failed
    }
}
