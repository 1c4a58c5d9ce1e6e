/*
 * Clamps a Scalar into the inclusive band from Minimum to Maximum.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Coordinates;

public class ScalarRange
{
    [SetsRequiredMembers]
    public ScalarRange(Scalar minimum, Scalar maximum)
    {
        Minimum = minimum;
        Maximum = maximum;
    }

    public required Scalar Minimum
    {
        get; init;
    }

    public required Scalar Maximum
    {
        get; init;
    }

    public Scalar ApplyLimit(Scalar scalar)
    {
        // The bounds convert to decimal and the result becomes a new Scalar; with 0..10, 12 gives
        // 10 and -3 gives 0.
        return Math.Min(Maximum, Math.Max(Minimum, scalar));
    }
}
