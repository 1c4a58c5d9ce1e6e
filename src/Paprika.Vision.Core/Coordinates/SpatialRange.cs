/*
 * Clamps a point into a box by limiting each axis with its own ScalarRange.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Coordinates;

public class SpatialRange
{
    [SetsRequiredMembers]
    public SpatialRange(ScalarRange x, ScalarRange y, ScalarRange z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public required ScalarRange X
    {
        get; init;
    }

    public required ScalarRange Y
    {
        get; init;
    }

    public required ScalarRange Z
    {
        get; init;
    }

    [return: NotNullIfNotNull("point")]
    public Point? ApplyLimit(Point? point)
    {
        // A null point comes back as null, which matches the NotNullIfNotNull contract on the
        // return value.
        if (point == null)
        {
            return null;
        }
        // Builds a new Point rather than writing to the given one.
        return new()
        {
            X = X.ApplyLimit(point.X),
            Y = Y.ApplyLimit(point.Y),
            Z = Z.ApplyLimit(point.Z)
        };
    }
}
