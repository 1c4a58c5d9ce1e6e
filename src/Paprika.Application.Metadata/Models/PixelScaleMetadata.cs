/*
 * Holds the millimetre size of one pixel along each image axis.
 */
namespace Paprika.Application.Metadata.Models;

public class PixelScaleMetadata
{
    public required decimal MillimetersPerPixelX { get; init; }
    
    public required decimal MillimetersPerPixelY { get; init; }
}
