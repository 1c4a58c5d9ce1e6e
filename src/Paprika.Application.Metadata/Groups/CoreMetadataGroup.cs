/*
 * Declares the core appliance metadata as separate units, each built from its own name string. The
 * appliance parameters unit reads polymorphically through a mapping from model type to concrete
 * parameter class.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Paprika.Application.Metadata.Polymorphism;
using Paprika.Application.Metadata.Units;

namespace Paprika.Application.Metadata.Groups;

public class CoreMetadataGroup
{
    /// <summary>
    /// The paired SessionMetadata gets a fresh Guid and the current UTC time when this group
    /// instance is constructed, so each instance carries its own value.
    /// </summary>
    public DefaultMetadataUnit<Models.SessionMetadata> Session { get; } =
        new
        (
            new YamlFileMetadataUnit<Models.SessionMetadata>("applianceSession"),
            new Models.SessionMetadata(Guid.NewGuid(), DateTime.UtcNow)
        );
    
    public GuidFileMetadataUnit CustomerId { get; } = new("applianceCustomerId");
    public YamlFileMetadataUnit<Firmware> Firmware { get; } = new("applianceFirmware");
    public ZipFileMetadataUnit Installer { get; } = new("applianceFirmwareInstaller");
    public YamlFileMetadataUnit<Appliance> Appliance { get; } = new("appliance");
    public YamlFileMetadataUnit<IEnumerable<ApplianceSlot>> ApplianceSlots { get; } = new("applianceSlots");
    public YamlFileMetadataUnit<IEnumerable<ApplianceSlotGroup>> ApplianceSlotGroups { get; } = new("applianceSlotGroups");
    
    public YamlFileMetadataUnit<ApplianceParameters> ApplianceParameters { get; } =
        new
        (
            "applianceParameters", 
            ApplianceParametersPolymorphism
        );

    /// <summary>
    /// Static, so it is initialized before any instance initializer runs, which lets the
    /// ApplianceParameters property above use it. Only LineV1 and BelravikV1 are mapped.
    /// </summary>
    private static readonly DiscriminatedPolymorphism<ApplianceParameters> ApplianceParametersPolymorphism =
        new DiscriminatedPolymorphism<ApplianceParameters, ApplianceModelType>()
            .Add<LineV1ApplianceParameters>(ApplianceModelType.LineV1)
            .Add<BelravikV1ApplianceParameters>(ApplianceModelType.BelravikV1);
}
