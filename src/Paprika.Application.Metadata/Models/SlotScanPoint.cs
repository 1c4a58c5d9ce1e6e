/*
 * One scan location with its grid cell, an optional focus height and a flag showing the focus was
 * chosen.
 */
namespace Paprika.Application.Metadata.Models;

public class SlotScanPoint
{
    public required decimal X { get; init; }

    public required decimal Y { get; init; }

    public required int Row { get; init; }

    public required int Column { get; init; }

    public decimal? FocusZ { get; init; }

    public bool FocusChosen { get; init; }
}
