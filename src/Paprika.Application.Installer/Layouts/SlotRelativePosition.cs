using Elvelio.Appliances.Core;

namespace Paprika.Application.Installer.Layouts;

/// <summary>
/// Relative position for slots embedded in the device.
/// </summary>
public class SlotRelativePosition
{
    public required decimal X { get; init; }

    public required decimal Y { get; init; }

    public required int Row { get; init; }

    public required int Column { get; init; }

    public required ApplianceSlotGroupLayout Layout { get; init; }
}
