/*
 * Maps slot indices 1 to 12 onto a four-by-four grid with empty corners. Rows 0 and 3 hold two
 * slots in columns 1 and 2, and rows 1 and 2 hold four. Offsets are centered on the grid's middle.
 */
using Elvelio.Appliances.Core;

namespace Paprika.Application.Installer.Layouts;

/// <summary>
/// Belravik GPS Flex layout.
/// </summary>
public class BelravikGpsLayout : ILayout
{
    private const decimal DistanceBetweenRows = 3.89m;
    private const decimal DistanceBetweenColumns = 3.89m;
    public int NumberOfSlots => 12;

    public SlotRelativePosition? GetSlotRelativePosition(ApplianceSlot slot)
    {
        decimal? y = slot.Index switch
        {
            1 or 2 => 0,
            3 or 4 or 5 or 6 => 1,
            7 or 8 or 9 or 10 => 2,
            11 or 12 => 3,
            _ => null,
        };

        decimal? x = slot.Index switch
        {
            3 or 7 => 0,
            1 or 4 or 8 or 11 => 1,
            2 or 5 or 9 or 12 => 2,
            6 or 10 => 3,
            _ => null,
        };

        // Any index outside 1 to 12 falls through both switches to null, so no position exists.
        if ((y == null) || (x == null))
        {
            return null;
        }

        int calculatedRow = (int)y;

        int calculatedColumn = (int)x;

        // The factor (2n - 3) times the spacing gives -3d, -d, d and 3d, so slot 1 (row 0, column
        // 1) lands at X -3.89, Y -11.67.
        return new SlotRelativePosition
        {
            Layout = ApplianceSlotGroupLayout.BelravikGps,
            Row = calculatedRow,
            Column = calculatedColumn,
            X = ((2 * calculatedColumn) - 3) * DistanceBetweenColumns,
            Y = ((2 * calculatedRow) - 3) * DistanceBetweenRows,
        };
    }
}
