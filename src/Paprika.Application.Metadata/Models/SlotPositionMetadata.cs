/*
 * Extends the grid order of a slot with its id, group layout, scan range, 3D coordinates and a
 * list of scan points that starts empty.
 */
using Elvelio.Appliances.Core;

namespace Paprika.Application.Metadata.Models;

public class SlotPositionMetadata : PositionOrderMetadata
{
    public required Guid Id { get; init; }

    public required ApplianceSlotGroupLayout Layout { get; init; }

    public required decimal ScanRange { get; init; }

    public required decimal X { get; init; }

    public required decimal Y { get; init; }

    public required decimal Z { get; init; }

    public List<SlotScanPoint> ScanPoints { get; init; } = [];
}
