namespace Elvelio.Appliances.Core.Calibration
{
    /// <summary>
    /// One vertex of a drop's contour, declared as its own type rather than a loose pair
    /// so callers get named fields rather than positionally ambiguous values.
    /// </summary>
    public record ApplianceSlotGroupCalibrationPoint(decimal XInMillimetres, decimal YInMillimetres);
}
