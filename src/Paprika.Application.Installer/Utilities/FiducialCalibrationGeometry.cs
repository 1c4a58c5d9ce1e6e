using Paprika.Application.Installer.Layouts;

namespace Paprika.Application.Installer.Utilities;

/// <summary>
/// A millimeter position relative to the machine's camera-scan frame origin.
/// </summary>
/// <param name="X">The X position in millimeters.</param>
/// <param name="Y">The Y position in millimeters.</param>
public readonly record struct CalibrationPoint(decimal X, decimal Y);

/// <summary>
/// Maps detected fiducial marks into the machine's coordinate frame.
/// </summary>
/// <remarks>
/// Relative layout offsets are centered around the midpoint of the fiducial pair. The angle between the
/// observed marks rotates each relative slot offset before it is translated into the calibration frame.
/// </remarks>
public static class FiducialCalibrationGeometry
{
    /// <summary>
    /// Gets the fixed offset added to camera-centered coordinates during inspection.
    /// </summary>
    /// <remarks>
    /// The offset maps the vision camera center into the machine's scan-frame origin.
    /// </remarks>
    public static readonly CalibrationPoint ScanFrameOffset = new(3.5m, 1m);

    /// <summary>
    /// Transforms a camera-centered point into the machine's scan-frame coordinates.
    /// </summary>
    /// <param name="cameraCentered">The camera-centered point in millimeters.</param>
    /// <returns>The scan-frame millimeter position.</returns>
    public static CalibrationPoint ToStoredPosition(CalibrationPoint cameraCentered)
    {
        // Camera-centred (0, 0) becomes stored (3.5, 1). Decimal addition is exact, so
        // ToCameraCentered undoes this exactly.
        return new CalibrationPoint(cameraCentered.X + ScanFrameOffset.X, cameraCentered.Y + ScanFrameOffset.Y);
    }

    /// <summary>
    /// Transforms scan-frame coordinates into camera-centered coordinates.
    /// </summary>
    /// <param name="stored">The scan-frame millimeter position.</param>
    /// <returns>The camera-centered point in millimeters.</returns>
    public static CalibrationPoint ToCameraCentered(CalibrationPoint stored)
    {
        return new CalibrationPoint(stored.X - ScanFrameOffset.X, stored.Y - ScanFrameOffset.Y);
    }

    /// <summary>
    /// Calculates the camera-center midpoint between two fiducial marks.
    /// </summary>
    /// <param name="firstFiducial">The first detected fiducial mark.</param>
    /// <param name="secondFiducial">The second detected fiducial mark.</param>
    /// <returns>The midpoint between both marks.</returns>
    public static CalibrationPoint GroupCameraCenter(
        CalibrationPoint firstFiducial,
        CalibrationPoint secondFiducial
    )
    {
        // The midpoint does not depend on the order of the marks, but FiducialAngle does.
        return new CalibrationPoint(
            (firstFiducial.X + secondFiducial.X) / 2,
            (firstFiducial.Y + secondFiducial.Y) / 2
        );
    }

    /// <summary>
    /// Calculates the angle of the line between two fiducial marks.
    /// </summary>
    /// <param name="firstFiducial">The first detected fiducial mark.</param>
    /// <param name="secondFiducial">The second detected fiducial mark.</param>
    /// <returns>The angle in radians.</returns>
    public static double FiducialAngle(CalibrationPoint firstFiducial, CalibrationPoint secondFiducial)
    {
        // The result lies in (-π, π]. Swapping the marks shifts it by π. Identical marks give
        // Atan2(0, 0) = 0, meaning no rotation. The decimals pass through double here, so
        // precision is that of double.
        return Math.Atan2(
            (double)(secondFiducial.Y - firstFiducial.Y),
            (double)(secondFiducial.X - firstFiducial.X)
        );
    }

    /// <summary>
    /// Rotates a millimeter offset.
    /// </summary>
    /// <param name="offset">The offset to rotate.</param>
    /// <param name="rotationRadians">The rotation angle in radians.</param>
    /// <returns>The rotated offset.</returns>
    public static CalibrationPoint RotateOffset(CalibrationPoint offset, double rotationRadians)
    {
        // Cosine and sine are computed in double and then converted to decimal, so results carry
        // double precision. A rotation of 0 leaves the offset unchanged exactly.
        decimal cosine = (decimal)Math.Cos(rotationRadians);

        decimal sine = (decimal)Math.Sin(rotationRadians);

        // Counter-clockwise rotation for a Y-up frame: offset (1, 0) at π/2 becomes approximately
        // (0, 1).
        return new CalibrationPoint(
            offset.X * cosine - offset.Y * sine,
            offset.X * sine + offset.Y * cosine
        );
    }

    /// <summary>
    /// Calculates a slot's camera-centered coordinates.
    /// </summary>
    /// <param name="groupCameraCenter">The fiducial-pair midpoint in the camera frame.</param>
    /// <param name="slotOffset">The slot's relative layout offset.</param>
    /// <param name="rotationRadians">The fiducial pair's rotation angle in radians.</param>
    /// <returns>The slot's camera-centered coordinates in millimeters.</returns>
    public static CalibrationPoint SlotCameraCenter(
        CalibrationPoint groupCameraCenter,
        SlotRelativePosition slotOffset,
        double rotationRadians
    )
    {
        // The offset is rotated about the group centre first and translated second. Centre (10,
        // 5), offset (11, 0) and angle π/2 give approximately (10, 16).
        CalibrationPoint rotatedOffset = RotateOffset(
            new CalibrationPoint(slotOffset.X, slotOffset.Y),
            rotationRadians
        );

        return new CalibrationPoint(
            groupCameraCenter.X + rotatedOffset.X,
            groupCameraCenter.Y + rotatedOffset.Y
        );
    }

    /// <summary>
    /// Rotates a point around a pivot.
    /// </summary>
    /// <param name="point">The point to rotate.</param>
    /// <param name="pivot">The rotation pivot.</param>
    /// <param name="rotationRadians">The rotation angle in radians.</param>
    /// <returns>The rotated point.</returns>
    public static CalibrationPoint RotateAbout(
        CalibrationPoint point,
        CalibrationPoint pivot,
        double rotationRadians
    )
    {
        // Moves the point relative to the pivot, rotates it, then moves it back. The pivot itself
        // maps to itself.
        CalibrationPoint rotatedOffset = RotateOffset(
            new CalibrationPoint(point.X - pivot.X, point.Y - pivot.Y),
            rotationRadians
        );

        return new CalibrationPoint(pivot.X + rotatedOffset.X, pivot.Y + rotatedOffset.Y);
    }
}
