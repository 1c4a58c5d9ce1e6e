/*
 * Adds an id and X/Y coordinates to the grid order of a slot group.
 */
namespace Paprika.Application.Metadata.Models;

public class SlotGroupPositionMetadata : PositionOrderMetadata
{
    public required Guid Id { get; init; }
    
    public required decimal X { get; init; }
    
    public required decimal Y { get; init; }
}
