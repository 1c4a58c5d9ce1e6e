/*
 * Model-specific description of an appliance for installation. It gives the scanner period in
 * seconds, the model type, the spatial and safe movement ranges and the safe focus range. It also
 * supplies position metadata for each slot group and slot, and fiducial calibration options by
 * slot group index. Finally, it builds the requests that create an appliance, save its parameters
 * and create its slot groups.
 */
using System.Collections.Generic;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Appliances;
using Elvelio.Appliances.Core.Requests.Parameters;
using Elvelio.Appliances.Core.Requests.SlotGroups;
using Paprika.Application.Installer.Data;
using Paprika.Application.Metadata.Models;
// ReSharper disable InconsistentNaming
namespace Paprika.Application.Installer.Installers;
public interface IApplianceInstaller
{
    int ScannerPeriodInSeconds { get; }
    ApplianceModelType Model { get; }
    SpatialRangeMetadata SpatialRange { get; }
    SpatialRangeMetadata SafeMovementRange { get; }
    ScalarRangeMetadata SafeFocusRange { get; }
    SlotGroupPositionMetadata GetSlotGroupPositionMetadata(ApplianceSlotGroup slotGroup);
    FiducialCalibrationOptions GetFiducialCalibrationOptions(int slotGroupIndex);
    IEnumerable<SlotPositionMetadata> GetSlotPositionMetadata(ApplianceSlotGroup slotGroup, ApplianceSlot slot);
    CreateApplianceRequest GetApplianceRequest(Firmware firmware, IdentificationKeyPair keyPair);
    SaveApplianceParametersRequest GetApplianceParametersRequest(Appliance appliance);
    IEnumerable<CreateApplianceSlotGroupRequest> GetApplianceSlotGroupRequests(Appliance appliance);
}
