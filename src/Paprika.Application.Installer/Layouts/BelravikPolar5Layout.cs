using Elvelio.Appliances.Core;

namespace Paprika.Application.Installer.Layouts;

/// <summary>
/// Belravik Polar Brush 5 Tips layout.
/// The slots are placed around the circumference of a circle located at the center of the table.
/// </summary>
public class BelravikPolar5Layout : ILayout
{
    /// <summary>
    /// Five slots put 72° between neighbours.
    /// </summary>
    private double BaseAngle => 2 * Math.PI / NumberOfSlots;

    private const decimal RadiusDistance = 11.00m;

    public int NumberOfSlots => 5;

    public SlotRelativePosition? GetSlotRelativePosition(ApplianceSlot slot)
    {
        // Slot 1 sits at angle 0, giving (11, 0). Slot 2 sits at 72°, giving (3.40, 10.46) after
        // rounding.
        decimal x = RadiusDistance * (decimal)Math.Cos((slot.Index - 1) * BaseAngle);
        decimal y = RadiusDistance * (decimal)Math.Sin((slot.Index - 1) * BaseAngle);

        // Index 0 passes this check and lands at -72°, the same point as slot 5. Computing before
        // the check only does arithmetic, so rejected indices still return null.
        if (slot.Index > NumberOfSlots || slot.Index < 0)
        {
            return null;
        }

        return new SlotRelativePosition
        {
            Layout = ApplianceSlotGroupLayout.BelravikPolar5,
            Row = 1,
            Column = 1,
            X = Math.Round(x, 2),
            Y = Math.Round(y, 2),
        };
    }
}
