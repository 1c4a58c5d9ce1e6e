/*
 * Describes the LineV1 model with the same grid geometry, layouts and defaults as BelravikV1,
 * except that slot group 10 is moved to its own centre. For that group the Abs5 slots take fixed
 * absolute positions from a table instead of group-plus-offset values, and it is the only group
 * that returns fiducial calibration options. GetSlotPositionMetadata builds on the base iterator,
 * so other groups and layouts pass through unchanged.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Parameters;
using Paprika.Application.Installer.Layouts;
using Paprika.Application.Metadata.Models;

namespace Paprika.Application.Installer.Installers.Belravik;

public class LineV1ApplianceInstaller : SlotGroupBasedApplianceInstaller
{
    private const int Sg10Index = 10;

    /// <summary>
    /// Absolute centre used for slot group 10 in place of the grid formula; it also anchors the
    /// fiducial search square.
    /// </summary>
    private static readonly (decimal X, decimal Y) Sg10Center = (19.5m, 18.7m);
    private const decimal SearchRegionMargin = 8m;

    /// <summary>
    /// Absolute X/Y for each slot index in group 10 under the Abs5 layout; a slot index outside 1–5
    /// keeps its base position.
    /// </summary>
    private static readonly IReadOnlyDictionary<int, (decimal X, decimal Y)> Sg10Abs5SlotPositions =
        new Dictionary<int, (decimal X, decimal Y)>
        {
            [1] = (19.5m, 18.7m),
            [2] = (19.0m, 28.95m),
            [3] = (29.75m, 19.2m),
            [4] = (20.25m, 8.45m),
            [5] = (9.75m, 18.2m)
        };

    protected override int SlotGroups => 10;

    protected override decimal ScanRange => 1;

    protected override decimal ZOffset => 7;

    protected override List<ILayout> SupportedLayouts
    {
        get
        {
            return
            [
                new BelravikGpsLayout(),
                new BelravikAbs5Layout(),
                new BelravikPolar5Layout()
            ];
        }
    }

    public override int ScannerPeriodInSeconds => 180;

    public override ApplianceModelType Model => ApplianceModelType.LineV1;

    public override ScalarRangeMetadata SafeFocusRange => new(1, 1);

    public override SpatialRangeMetadata SpatialRange => new()
    {
        X = new ScalarRangeMetadata(1, 392),
        Y = new ScalarRangeMetadata(1, 157),
        Z = new ScalarRangeMetadata(1, 30)
    };

    public override SpatialRangeMetadata SafeMovementRange => new()
    {
        X = SpatialRange.X,
        Y = new ScalarRangeMetadata(10, 20),
        Z = SafeFocusRange
    };

    public override SlotGroupPositionMetadata GetSlotGroupPositionMetadata(ApplianceSlotGroup slotGroup)
    {
        var row = slotGroup.Index <= 5 ? 1 : 0;
        var column = 5 - (slotGroup.Index > 5 ? slotGroup.Index - 5 : slotGroup.Index);
        
        return new SlotGroupPositionMetadata
        {
            Id = slotGroup.Id,
            Index = slotGroup.Index,
            RowIndex = row,
            ColumnIndex = column,
            X = slotGroup.Index == Sg10Index ? Sg10Center.X : 22.5m + 9.5m * column,
            Y = slotGroup.Index == Sg10Index ? Sg10Center.Y : 57.5m + 14.2m * row
        };
    }

    public override IEnumerable<SlotPositionMetadata> GetSlotPositionMetadata(ApplianceSlotGroup slotGroup, ApplianceSlot slot)
    {
        foreach (var slotPositionMetadata in base.GetSlotPositionMetadata(slotGroup, slot))
        {
            // All three conditions must hold to replace the position: group 10, the Abs5 layout,
            // and a table entry for this slot. Only X and Y change, and every other field is
            // carried over from the base item.
            if (slotGroup.Index == Sg10Index &&
                slotPositionMetadata.Layout == ApplianceSlotGroupLayout.BelravikAbs5 &&
                Sg10Abs5SlotPositions.TryGetValue(slot.Index, out var calibratedPosition))
            {
                yield return new SlotPositionMetadata
                {
                    Id = slotPositionMetadata.Id,
                    Index = slotPositionMetadata.Index,
                    Layout = slotPositionMetadata.Layout,
                    RowIndex = slotPositionMetadata.RowIndex,
                    ColumnIndex = slotPositionMetadata.ColumnIndex,
                    X = calibratedPosition.X,
                    Y = calibratedPosition.Y,
                    Z = slotPositionMetadata.Z,
                    ScanRange = slotPositionMetadata.ScanRange,
                    ScanPoints = slotPositionMetadata.ScanPoints
                };
                // Skips the fallthrough yield so the calibrated item replaces the base one rather
                // than appearing beside it.
                continue;
            }

            yield return slotPositionMetadata;
        }
    }

    public override FiducialCalibrationOptions? GetFiducialCalibrationOptions(int slotGroupIndex)
    {
        if (slotGroupIndex != Sg10Index)
        {
            return null;
        }

        // A square of ±8 around the centre: X runs from 11.5 to 27.5 and Y from 10.7 to 26.7.
        return new FiducialCalibrationOptions
        {
            RegionMinX = Sg10Center.X - SearchRegionMargin,
            RegionMinY = Sg10Center.Y - SearchRegionMargin,
            RegionMaxX = Sg10Center.X + SearchRegionMargin,
            RegionMaxY = Sg10Center.Y + SearchRegionMargin,
            CalibrationZ = 5m,
            FiducialRadiusMillimeters = 1m
        };
    }

    public override SaveApplianceParametersRequest GetApplianceParametersRequest(Appliance appliance)
    {
        return new SaveLineV1ApplianceParametersRequest
        {
            Id = appliance.Id,
            Temperature = 37,
            OxygenPercentage = 0.05m,
            CarbonDioxidePercentage = 0.05m
        };
    }
}
