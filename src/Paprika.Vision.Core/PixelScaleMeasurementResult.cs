namespace Paprika.Vision.Core;

/// <summary>
/// The camera's measured mm-per-pixel scale, plus the raw pixel shifts the measurement was
/// computed from (kept so a caller can sanity-check the cross-term rejection).
/// </summary>
public class PixelScaleMeasurementResult
{
    /// <summary>False when preconditions weren't met or no fiducial was found in one of the probe frames.</summary>
    public required bool Success
    {
        // Check this first, because when it is false the scales below are not a valid measurement.
        get; init;
    }

    /// <summary>
    /// Millimeters moved divided by pixel shift: a 0.5 mm move that shifts the fiducial 250 pixels
    /// gives 0.002 mm per pixel.
    /// </summary>
    public required decimal MillimetersPerPixelX
    {
        get; init;
    }
    public required decimal MillimetersPerPixelY
    {
        get; init;
    }

    /// <summary>Pixel shift seen on X when X was moved. Should be large.</summary>
    public required double PixelShiftXOnXMove
    {
        get; init;
    }
    /// <summary>Pixel shift seen on Y when Y was moved. Should be large.</summary>
    public required double PixelShiftYOnYMove
    {
        get; init;
    }
    /// <summary>Pixel shift seen on Y when X was moved (cross-talk; should be ~0).</summary>
    public required double PixelShiftYOnXMove
    {
        get; init;
    }
    /// <summary>Pixel shift seen on X when Y was moved (cross-talk; should be ~0).</summary>
    public required double PixelShiftXOnYMove
    {
        get; init;
    }
}
