/*
 * Supplies the fixed geometry and default parameters for the BelravikV1 model on top of the shared
 * slot-group installer: ten slot groups, three slot layouts, the travel ranges and the starting
 * environment values.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Parameters;
using Paprika.Application.Installer.Layouts;
using Paprika.Application.Metadata.Models;

namespace Paprika.Application.Installer.Installers.Belravik;

public class BelravikV1ApplianceInstaller : SlotGroupBasedApplianceInstaller
{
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

    public override ApplianceModelType Model => ApplianceModelType.BelravikV1;

    public override ScalarRangeMetadata SafeFocusRange => new(1, 1);

    public override SpatialRangeMetadata SpatialRange => new()
    {
        X = new ScalarRangeMetadata(1, 392),
        Y = new ScalarRangeMetadata(1, 157),
        Z = new ScalarRangeMetadata(1, 30)
    };

    /// <summary>
    /// Keeps the full X travel but narrows Y to 10–20 and pins Z to the safe focus range of 1.
    /// </summary>
    public override SpatialRangeMetadata SafeMovementRange => new()
    {
        X = SpatialRange.X,
        Y = new ScalarRangeMetadata(10, 20),
        Z = SafeFocusRange
    };

    public override SlotGroupPositionMetadata GetSlotGroupPositionMetadata(ApplianceSlotGroup slotGroup)
    {
        // Indexes 1–5 land in row 1 and 6–10 in row 0, with columns counting down from 4 to 0. For
        // example, index 1 gives column 4, so X = 22.5 + 9.5·4 = 60.5 and Y = 57.5 + 14.2 = 71.7,
        // while index 10 gives column 0 at (22.5, 57.5).
        var row = slotGroup.Index <= 5 ? 1 : 0;
        var column = 5 - (slotGroup.Index > 5 ? slotGroup.Index - 5 : slotGroup.Index);
        
        return new SlotGroupPositionMetadata
        {
            Id = slotGroup.Id,
            Index = slotGroup.Index,
            RowIndex	 = row,
            ColumnIndex = column,
            X = 22.5m + 9.5m * column,
            Y = 57.5m + 14.2m * row
        };
    }

    public override SaveApplianceParametersRequest GetApplianceParametersRequest(Appliance appliance)
    {
        return new SaveBelravikV1ApplianceParametersRequest
        {
            Id = appliance.Id,
            Temperature = 37,
            OxygenPercentage = 0.05m,
            CarbonDioxidePercentage = 0.05m
        };
    }
}
