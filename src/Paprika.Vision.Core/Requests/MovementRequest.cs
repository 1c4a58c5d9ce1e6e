using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Requests;

public class MovementRequest
{
    /// <summary>
    /// Parameterless, for object initializers; the required Point must then be set there.
    /// </summary>
    public MovementRequest()
    {
    }

    [SetsRequiredMembers]
    public MovementRequest(PointRequest point, bool relative = false)
    {
        Point = point;
        // Relative defaults to false, so a move is absolute unless asked otherwise.
        Relative = relative;
    }

    /// <summary>
    /// The datum to move to (or by, if <see cref="Relative"/>).
    /// </summary>
    public required PointRequest Point
    {
        get; init;
    }

    /// <summary>When <c>true</c>, <see cref="Point"/> is interpreted as an offset from the current datum.</summary>
    public bool Relative
    {
        get; init;
    }
}
