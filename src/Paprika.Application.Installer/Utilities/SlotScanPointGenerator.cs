using Paprika.Application.Metadata.Models;

namespace Paprika.Application.Installer.Utilities;

/// <summary>
/// Generates camera-frame centers for a physically plotted Belravik slot's inspection tiles.
/// </summary>
public static class SlotScanPointGenerator
{
    private const decimal FieldOfViewWidth = 3.88m;
    private const decimal FieldOfViewHeight = 2.03m;
    private const decimal TargetOverlap = 0.125m;

    /// <summary>
    /// Creates the serpentine points required to cover the plotted ellipse diameter.
    /// </summary>
    /// <param name="centerX">The camera-frame X coordinate of the ellipse center.</param>
    /// <param name="centerY">The camera-frame Y coordinate of the ellipse center.</param>
    /// <param name="diameter">The axis-aligned ellipse diameter in millimeters.</param>
    /// <returns>The ordered capture centers.</returns>
    public static List<SlotScanPoint> Generate(decimal centerX, decimal centerY, decimal diameter)
    {
        if (diameter <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(diameter), "Diameter must be positive.");
        }

        decimal stepX = FieldOfViewWidth * (1 - TargetOverlap);

        decimal stepY = FieldOfViewHeight * (1 - TargetOverlap);

        int columns = TileCount(diameter, FieldOfViewWidth, stepX);

        int rows = TileCount(diameter, FieldOfViewHeight, stepY);

        decimal startX = centerX + stepX * (columns - 1) / 2;

        decimal startY = centerY + stepY * (rows - 1) / 2;

        List<SlotScanPoint> points = new(rows * columns);

        for (int row = 0; row < rows; row++)
        {
            bool progressesInAscendingColumns = row % 2 == 1;

            for (int step = 0; step < columns; step++)
            {
                int column = progressesInAscendingColumns ? columns - 1 - step : step;

                points.Add(new SlotScanPoint
                {
                    X = Math.Round(startX - column * stepX, 2, MidpointRounding.AwayFromZero),
                    Y = Math.Round(startY - row * stepY, 2, MidpointRounding.AwayFromZero),
                    Row = row,
                    Column = column,
                });
            }
        }

        return points;
    }

    private static int TileCount(decimal coverage, decimal fieldOfView, decimal step)
    {
        if (coverage <= fieldOfView)
        {
            return 1;
        }

        // The first tile covers one field of view. Additional centers advance by the spacing needed for the
        // configured overlap.
        return (int)Math.Ceiling((coverage - fieldOfView) / step) + 1;
    }
}
