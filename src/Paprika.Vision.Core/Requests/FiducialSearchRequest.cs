namespace Paprika.Vision.Core.Requests;

/// <summary>
/// Walk a Region with IVision.Scan and find Fiducials
/// </summary>
public class FiducialSearchRequest
{
    /// <summary>Millimeters Per Pixel on the camera's X axis. Defaults to a best-guess.</summary>
    public double MillimetersPerPixelX
    {
        // At 0.00202 mm per pixel, 1 mm spans about 495 pixels on X.
        get; init;
    } = 0.00202;

    /// <summary>Millimeters Per Pixel on the camera's Y axis. Defaults to a best-guess.</summary>
    public double MillimetersPerPixelY
    {
        // At 0.00188 mm per pixel, 1 mm spans about 532 pixels on Y.
        get; init;
    } = 0.00188;

    /// <summary>Fiducial's lower radius limit in pixels. Smaller blobs are ignored.</summary>
    public required double MinRadiusPixels
    {
        // Keep this at or below MaxRadiusPixels, or no blob can meet both limits.
        get; init;
    }

    /// <summary>Fiducial's upper radius limit in pixels. Larger blobs are ignored.</summary>
    public required double MaxRadiusPixels
    {
        get; init;
    }

    /// <summary>Max times to nudge-and-recenter a fiducial to its optical center. Defaults to 10; use more to
    /// improve precision.</summary>
    public int MaxRecenterIterations
    {
        // Recentering stops at whichever comes first: this many passes, or a shift under
        // PixelTolerance.
        get; init;
    } = 10;

    /// <summary>Stop nudging when a shift moves the fiducial less than this many pixels. Smaller means
    /// more recentering iterations and higher precision, but more time.</summary>
    public double PixelTolerance
    {
        // With the default scales, 5 pixels is about 0.01 mm on X (5 × 0.00202 = 0.0101).
        get; init;
    } = 5.0;

    /// <summary>The lower-left corner of the region to scan.</summary>
    public required PointRequest RegionMin
    {
        get; init;
    }

    /// <summary>The upper-right corner of the region to scan.</summary>
    public required PointRequest RegionMax
    {
        get; init;
    }
}
