/*
 * Supplies millimetre offsets and scan frame sizes from environment variables. Each value is read
 * again on every access and falls back to a built-in default when unset or unparseable. The
 * offsets are applied to convert points between coordinate frames.
 */
using System.Globalization;

namespace Paprika.Application.Metadata.Models;

public static class MachinePositionOffset
{
    public static decimal X => Read("CALIBRATION_POSITION_OFFSET_X_MM", 3.5m);

    public static decimal Y => Read("CALIBRATION_POSITION_OFFSET_Y_MM", 1m);

    public static decimal Z => Read("CALIBRATION_POSITION_OFFSET_Z_MM", 1m);

    /// <summary>
    /// With the default offsets, (10, 5, 2) becomes (6.5, 4, 1); ToScanPoint adds the same offsets
    /// back and undoes this.
    /// </summary>
    public static (decimal X, decimal Y, decimal Z) ToMachine(decimal x, decimal y, decimal z) =>
        (x - X, y - Y, z - Z);

    public static decimal WorkX => Read("SCAN_WORK_OFFSET_X_MM", 0m);

    public static decimal WorkY => Read("SCAN_WORK_OFFSET_Y_MM", 0m);

    public static decimal WorkZ => Read("SCAN_WORK_OFFSET_Z_MM", 0m);

    public static (decimal X, decimal Y, decimal Z) ToWork(decimal x, decimal y, decimal z) =>
        (x - WorkX, y - WorkY, z - WorkZ);

    public static (decimal X, decimal Y, decimal Z) ToScanPoint(decimal x, decimal y, decimal z) =>
        (x + X, y + Y, z + Z);

    public static decimal FrameWidth => Read("SCAN_FRAME_WIDTH_MM", 3.73m);

    public static decimal FrameHeight => Read("SCAN_FRAME_HEIGHT_MM", 2.07m);

    public static decimal FrameOverlap => Read("SCAN_FRAME_OVERLAP", 0.08m);

    /// <summary>
    /// Parses with the invariant culture and NumberStyles.Any, so "3.5" reads the same under any
    /// locale.
    /// </summary>
    private static decimal Read(string variableName, decimal fallback) =>
        decimal.TryParse(Environment.GetEnvironmentVariable(variableName), NumberStyles.Any,
            CultureInfo.InvariantCulture, out var value)
            ? value
            : fallback;
}
