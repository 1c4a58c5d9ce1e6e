using Elvelio.Appliances.Core;

namespace Paprika.Application.Installer.Layouts;

/// <summary>
/// Belravik ABS Brush 5 Tips layout.
/// The first slot is located at the center of the table, and the remaining four are positioned evenly across the surface.
/// </summary>
public class BelravikAbs5Layout : ILayout
{
    /// <summary>
    /// OuterCircleSlots = 4 makes BaseAngle π/2, so the outer slots sit 90° apart on a radius of
    /// 11.
    /// </summary>
    private static int OuterCircleSlots => 4;

    private static double BaseAngle => 2 * Math.PI / OuterCircleSlots;
    private const decimal RadiusDistance = 11.00m;

    public int NumberOfSlots => 5;

    public SlotRelativePosition? GetSlotRelativePosition(ApplianceSlot slot)
    {
        decimal x = 0, y = 0;

        // Indices 0 to 5 pass this check. Indices 0 and 1 both stay at the centre (0, 0).
        if (slot.Index > NumberOfSlots || slot.Index < 0)
        {
            return null;
        }

        // Slot 2 uses angle 0 and slot 3 uses 90°. Before the swap below this gives x = 11, y = 0
        // for slot 2 and x ≈ 0, y = 11 for slot 3.
        if (slot.Index > 1)
        {
            y = RadiusDistance * (decimal)Math.Sin((slot.Index - 2) * BaseAngle);
            x = RadiusDistance * (decimal)Math.Cos((slot.Index - 2) * BaseAngle);
        }

        return new SlotRelativePosition
        {
            Layout = ApplianceSlotGroupLayout.BelravikAbs5,
            Row = 1,
            Column = 1,
            X = Math.Round(y, 2),
            Y = Math.Round(x, 2),
        };
    }
}
