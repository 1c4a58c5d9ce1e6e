/*
 * Shared base for appliance models laid out as numbered slot groups: subclasses provide counts,
 * offsets, layouts and per-group positions, and this class turns them into creation requests and
 * per-slot position metadata. An appliance request carries the model, optional firmware id, public
 * key and a random label, and slot group requests follow for indexes 1 through SlotGroups.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Appliances;
using Elvelio.Appliances.Core.Requests.Parameters;
using Elvelio.Appliances.Core.Requests.SlotGroups;
using Paprika.Application.Installer.Data;
using Paprika.Application.Installer.Layouts;
using Paprika.Application.Metadata.Models;
using CrypticWizard.RandomWordGenerator;

namespace Paprika.Application.Installer.Installers;

public abstract class SlotGroupBasedApplianceInstaller : IApplianceInstaller
{
    protected abstract int SlotGroups { get; }
    
    protected abstract decimal ZOffset { get; }
    
    protected abstract decimal ScanRange { get; }
    
    protected abstract List<ILayout> SupportedLayouts { get; }
    
    public abstract int ScannerPeriodInSeconds { get; }
    
    public abstract ApplianceModelType Model { get; }
    
    public abstract ScalarRangeMetadata SafeFocusRange { get; }
    
    public abstract SpatialRangeMetadata SpatialRange { get; }
    
    public abstract SpatialRangeMetadata SafeMovementRange { get; }
    
    public abstract SaveApplianceParametersRequest GetApplianceParametersRequest(Appliance appliance);
    
    public abstract SlotGroupPositionMetadata GetSlotGroupPositionMetadata(ApplianceSlotGroup slotGroup);

    /// <summary>
    /// Returns optional calibration metadata for specified slot group index. Null means no fiducial calibration.
    /// </summary>
    public virtual FiducialCalibrationOptions? GetFiducialCalibrationOptions(int slotGroupIndex)
    {
        return null;
    }
    
    /// <summary>
    /// Lazy iterator: nothing runs until it is enumerated, and each enumeration reads
    /// SupportedLayouts and the group position afresh.
    /// </summary>
    public virtual IEnumerable<SlotPositionMetadata> GetSlotPositionMetadata(ApplianceSlotGroup slotGroup, ApplianceSlot slot)
    {
        var groupPositionMetadata = GetSlotGroupPositionMetadata(slotGroup);
        // A slot yields one entry for each layout that recognises it, so it can yield several
        // entries or none. Absolute X/Y are the group origin plus the layout's relative offset,
        // and Z and scan range are the model constants.
        foreach (var layout in SupportedLayouts)
        {
            var slotPosition = layout.GetSlotRelativePosition(slot);
            if (slotPosition == null)
            {
                continue;
            }
            yield return new SlotPositionMetadata
            {
                Id = slot.Id,
                Index = slot.Index,
                Layout = slotPosition.Layout,
                RowIndex = slotPosition.Row,
                ColumnIndex = slotPosition.Column,
                X = groupPositionMetadata.X + slotPosition.X,
                Y = groupPositionMetadata.Y + slotPosition.Y,
                Z = ZOffset,
                ScanRange = ScanRange
            };
        }
    }

    public CreateApplianceRequest GetApplianceRequest(Firmware firmware, IdentificationKeyPair keyPair)
    {
        return new CreateApplianceRequest
        {
            Model = Model,
            FirmwareId = firmware?.Id,
            PublicKey = keyPair.PublicKey,
            Label = GetRandomLabel()
        };
    }

    public IEnumerable<CreateApplianceSlotGroupRequest> GetApplianceSlotGroupRequests(Appliance appliance)
    {
        var groupIndex = 1;
        // Inclusive range 1..SlotGroups: 10 yields SG #1 through SG #10, and zero or less yields
        // no requests.
        while (groupIndex <= SlotGroups)
        {
            yield return new CreateApplianceSlotGroupRequest
            {
                Index = groupIndex,
                Label = $"SG #{groupIndex}",
                ApplianceId = appliance.Id
            };
            groupIndex++;
        }
    }

    private static string GetRandomLabel()
    {
        var wordGenerator = new WordGenerator();
        var adjective = wordGenerator.GetWord(WordGenerator.PartOfSpeech.adj);
        var noun = wordGenerator.GetWord(WordGenerator.PartOfSpeech.noun);
        var verb = wordGenerator.GetWord(WordGenerator.PartOfSpeech.verb);
        // Word order is verb-noun-adjective, joined by hyphens.
        return $"{verb}-{noun}-{adjective}";
    }

}
