namespace Paprika.Vision.Core;

/// <summary>
/// Everything <c>IFiducialFinder.Search</c> found inside a region.
/// </summary>
public class FiducialSearchResult
{
    /// <summary>May be empty, but is never null.</summary>
    public required List<FiducialLocation> Fiducials { get; init; }

    /// <summary>How many frames were actually looked at.</summary>
    public required int FramesInspected { get; init; }
}
