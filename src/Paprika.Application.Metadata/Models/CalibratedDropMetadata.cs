/*
 * Describes one calibrated drop as a millimetre bounding box tied to a slot, a slot group and a
 * calibration, with derived centre and focus values.
 */
namespace Paprika.Application.Metadata.Models;

public class CalibratedDropMetadata
{
    public required Guid SlotId { get; init; }
    
    public required Guid SlotGroupId { get; init; }
    
    public required Guid CalibrationId { get; init; }

    public required int Index { get; init; }

    public required decimal MinimumXInMillimetres { get; init; }

    public required decimal MinimumYInMillimetres { get; init; }

    public required decimal MaximumXInMillimetres { get; init; }

    public required decimal MaximumYInMillimetres { get; init; }

    public decimal? FocusZInMillimetres { get; init; }

    public decimal? ChosenFocusZInMillimetres { get; init; }

    /// <summary>
    /// A chosen focus wins over the measured one; the result is null only when neither is set.
    /// </summary>
    public decimal? AimedFocusZInMillimetres => ChosenFocusZInMillimetres ?? FocusZInMillimetres;

    /// <summary>
    /// Midpoint of the box: a minimum of 10 and a maximum of 12 give 11.
    /// </summary>
    public decimal CentreXInMillimetres => (MinimumXInMillimetres + MaximumXInMillimetres) / 2m;

    public decimal CentreYInMillimetres => (MinimumYInMillimetres + MaximumYInMillimetres) / 2m;
}
