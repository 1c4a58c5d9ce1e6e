/*
 * Vision calibration units: a pull-off number, plus YAML-stored spatial range and pixel scale
 * models, each built from its own name.
 */
using Paprika.Application.Metadata.Models;
using Paprika.Application.Metadata.Units;

namespace Paprika.Application.Metadata.Groups;

public class VisionMetadataGroup
{
    public NumberFileMetadataUnit CalibrationPullOff { get; } = new("visionCalibrationPullOff");
    public YamlFileMetadataUnit<SpatialRangeMetadata> SpatialRange { get; } = new("visionSpatialRange");
    public YamlFileMetadataUnit<PixelScaleMetadata> PixelScale { get; } = new("visionPixelScale");
}
