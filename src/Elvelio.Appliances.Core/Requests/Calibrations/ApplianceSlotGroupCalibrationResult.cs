using Elvelio.Appliances.Core.Calibration;

namespace Elvelio.Appliances.Core.Requests.Calibrations;

/// <summary>
/// Shared result shape for calibration responses.
/// </summary>
/// <param name="Outcome">
/// The outcome category reported by calibration.
/// </param>
/// <param name="Calibration">
/// Returned calibration.
/// </param>
/// <param name="InFlightCalibration">
/// Returned in-flight calibration.
/// </param>
public record ApplianceSlotGroupCalibrationResult(
   ApplianceSlotGroupCalibrationOutcome Outcome,
   ApplianceSlotGroupCalibration? Calibration = null,
   ApplianceSlotGroupCalibration? InFlightCalibration = null
);
