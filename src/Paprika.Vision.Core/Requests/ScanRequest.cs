using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Requests;

/// <summary>
/// A square patch of the machine to photograph: everything within RangeSize / 2 of Center on
/// each axis — side RangeSize in total.
/// </summary>
public class ScanRequest
{
    public ScanRequest()
    {
    }

    [SetsRequiredMembers]
    public ScanRequest(PointRequest center, decimal rangeSize)
    {
        Center = center;
        // RangeSize is the full side, not half of it: 10 around x = 50 covers x from 45 to 55.
        RangeSize = rangeSize;
    }

    /// <summary>The patch's midpoint.</summary>
    public required PointRequest Center
    {
        get; init;
    }

    /// <summary>The patch's side length, in millimeters.</summary>
    public required decimal RangeSize
    {
        get; init;
    }
}
