/*
 * Reads optional travel limits from environment variables and checks whether a point lies inside
 * them, treating each missing or unparseable limit as unbounded.
 */
using System.Globalization;

namespace Paprika.Application.Metadata.Models;

public static class MachineTravel
{
    public static decimal? MinimumX => Read("SCAN_TRAVEL_MIN_X_MM");

    public static decimal? MaximumX => Read("SCAN_TRAVEL_MAX_X_MM");

    public static decimal? MinimumY => Read("SCAN_TRAVEL_MIN_Y_MM");

    public static decimal? MaximumY => Read("SCAN_TRAVEL_MAX_Y_MM");

    /// <summary>
    /// Bounds are inclusive: with only SCAN_TRAVEL_MAX_X_MM set to 200, (200, -5) is inside and
    /// (250, 0) is not.
    /// </summary>
    public static bool Contains(decimal x, decimal y) =>
        x >= (MinimumX ?? decimal.MinValue) &&
        x <= (MaximumX ?? decimal.MaxValue) &&
        y >= (MinimumY ?? decimal.MinValue) &&
        y <= (MaximumY ?? decimal.MaxValue);

    private static decimal? Read(string variableName) =>
        decimal.TryParse(Environment.GetEnvironmentVariable(variableName), NumberStyles.Any,
            CultureInfo.InvariantCulture, out var value)
            ? value
            : null;
}
