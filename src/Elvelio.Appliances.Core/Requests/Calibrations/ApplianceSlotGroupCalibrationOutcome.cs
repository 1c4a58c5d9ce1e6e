/*
 * Result codes for a slot group calibration request: Done on success, otherwise the reason it was
 * refused.
 */
namespace Elvelio.Appliances.Core.Requests.Calibrations
{
    public enum ApplianceSlotGroupCalibrationOutcome
    {
        Done,
        SlotGroupNotFound,
        CalibrationNotFound,
        AlreadyInFlight,
        NotReadyForValidation,
        NoDrops
    }

}
