using Elvelio.Appliances.Core;
using Paprika.Application.Metadata.Models;
using Paprika.Application.Metadata.Units;

namespace Paprika.Application.Metadata.Groups;

/// <summary>
/// Stores sentinel settings as separate units: a scanner period as a number, the safe ranges as
/// scalar and spatial models, and per-slot data as YAML lists.
/// </summary>
public class SentinelMetadataGroup
{
    public NumberFileMetadataUnit ScannerPeriodInSeconds { get; } = new("sentinelScannerPeriodInSeconds");
    public YamlFileMetadataUnit<ScalarRangeMetadata> SafeFocusRange { get; } = new("sentinelSafeFocusRange");
    public YamlFileMetadataUnit<SpatialRangeMetadata> SafeMovementRange { get; } = new("sentinelSafeMovementRange");
    /// <summary>
    /// List units take the whole IEnumerable as their value, so changing one entry means reading
    /// and writing the full sequence.
    /// </summary>
    public YamlFileMetadataUnit<IEnumerable<SlotPositionMetadata>> SlotPositions { get; } = new("sentinelSlotPositions");
    public YamlFileMetadataUnit<IEnumerable<SlotGroupPositionMetadata>> SlotGroupPositions { get; } = new("sentinelSlotGroupPositions");
    public YamlFileMetadataUnit<IEnumerable<ApplianceSlotReservation>> Reservations { get; } = new("sentinelSlotReservations");
    public YamlFileMetadataUnit<IEnumerable<CalibratedDropMetadata>> CalibratedDrops { get; } = new("sentinelCalibratedDrops");
}
