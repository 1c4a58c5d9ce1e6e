namespace Paprika.Vision.Core.Requests;

/// <summary>
/// Small axis-aligned motions with a fiducial found at each frame; the pixel
/// shift per millimeter moved is the camera's mm-per-pixel scale.
/// <para/>
/// Precondition: your stage can move at least <see cref="StepMillimeters"/> around the
/// current position; this is not a full-range sweep.
/// </summary>
public class PixelScaleMeasurementRequest
{
    /// <summary>The small move size, in millimeters (default 0.5).</summary>
    public decimal StepMillimeters
    {
        // At about 0.002 mm per pixel, 0.5 mm moves the fiducial roughly 250 pixels; too large a
        // step can carry it out of view and fail the measurement.
        get; init;
    } = 0.5m;

    /// <summary>Fiducial's lower radius limit in pixels. Smaller blobs are ignored.</summary>
    public required double MinRadiusPixels
    {
        get; init;
    }

    /// <summary>Fiducial's upper radius limit in pixels. Larger blobs are ignored.</summary>
    public required double MaxRadiusPixels
    {
        get; init;
    }
}
