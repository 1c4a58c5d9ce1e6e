/*
 * Holds init-only calibration settings: a rectangular X/Y search region, a Z height, the fiducial
 * radius in millimeters and an optional nominal angle.
 */
namespace Paprika.Application.Installer.Installers;

/// <summary>
/// Configures camera-coordinate fiducial calibration, including the machine-specific search region.
/// </summary>
public class FiducialCalibrationOptions
{
    public required decimal RegionMinX { get; init; }

    public required decimal RegionMinY { get; init; }

    public required decimal RegionMaxX { get; init; }

    public required decimal RegionMaxY { get; init; }

    public required decimal CalibrationZ { get; init; }

    public required decimal FiducialRadiusMillimeters { get; init; }

    /// <summary>
    /// The only optional setting; every other property must be set at initialization.
    /// </summary>
    public double? NominalFiducialAngleRadians { get; init; }
}
