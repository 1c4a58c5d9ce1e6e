/*
 * Holds a decimal span whose endpoints may come in either order.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Metadata.Models;

public class ScalarRangeMetadata
{
    public ScalarRangeMetadata()
    {
    }

    [SetsRequiredMembers]
    public ScalarRangeMetadata(decimal start, decimal end)
    {
        Start = start;
        End = end;
    }
    
    public required decimal Start { get; init; }
    
    public required decimal End { get; init; }

    /// <summary>
    /// Gives the same result whatever the order: Start 5 and End 2 give 2.
    /// </summary>
    public decimal Minimum() => Math.Min(Start, End);
}
