/*
 * Three per-axis ranges; Minimum returns the smallest endpoint across all of them.
 */
namespace Paprika.Application.Metadata.Models;

public class SpatialRangeMetadata
{
    public required ScalarRangeMetadata X { get; init; }

    public required ScalarRangeMetadata Y { get; init; }
    
    public required ScalarRangeMetadata Z { get; init; }

    public decimal Minimum() => Math.Min(X.Minimum(), Math.Min(Y.Minimum(), Z.Minimum()));
}
