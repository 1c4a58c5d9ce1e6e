namespace Paprika.Vision.Core;

/// <summary>
/// A fiducial located by <c>IFiducialFinder.Find</c>.
/// </summary>
public class FiducialLocation
{
    /// <summary>Machine Coordinate X in Millimeters with the center of the fiducial directly under the camera optical center</summary>
    public required decimal MachineX
    {
        // A decimal holds millimeter values such as 0.1 exactly, unlike the double Confidence.
        get; init;
    }
    /// <summary>Machine Coordinate Y in Millimeters with the center of the fiducial directly under the camera optical center</summary>
    public required decimal MachineY
    {
        get; init;
    }
    /// <summary>In [0-1]. Higher means the detection is more likely correct.</summary>
    public required double Confidence
    {
        get; init;
    }
    /// <summary>How many nudge-and-recenter passes it took to converge.</summary>
    public required int RecenterIterations
    {
        get; init;
    }
    /// <summary>False when recentering did not converge; the caller decides whether to use or discard it.</summary>
    public required bool Converged
    {
        // A location that did not converge still carries coordinates, so check this before moving
        // to MachineX and MachineY.
        get; init;
    }
}
