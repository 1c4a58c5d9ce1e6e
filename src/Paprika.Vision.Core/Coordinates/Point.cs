/*
 * Holds a three-dimensional point whose coordinates are required, init-only Scalar values.
 */
namespace Paprika.Vision.Core.Coordinates;

public class Point
{
    public required Scalar X
    {
        get; init;
    }

    public required Scalar Y
    {
        get; init;
    }

    public required Scalar Z
    {
        get; init;
    }
}
