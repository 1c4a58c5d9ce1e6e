/*
 * Places an item in an ordered grid by overall index, row and column. The parameterless
 * constructor serves object initializers; the other sets all three required members.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Metadata.Models;

public class PositionOrderMetadata
{
    public PositionOrderMetadata()
    {
    }

    [SetsRequiredMembers]
    public PositionOrderMetadata(int index, int rowIndex, int columnIndex)
    {
        Index = index;
        RowIndex = rowIndex;
        ColumnIndex = columnIndex;
    }
    
    public required int Index { get; init; }
    
    public required int RowIndex { get; init; }
    
    public required int ColumnIndex { get; init; }
}
