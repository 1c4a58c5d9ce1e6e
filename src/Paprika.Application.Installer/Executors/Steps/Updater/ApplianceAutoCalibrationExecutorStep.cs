/*
 * Reads the current appliance's slot groups, pixel scale and stored group and slot positions, and
 * checks that the vision service is reachable before doing any of this. Each group that has
 * calibration options gets one fiducial search. ApplyCalibration then rewrites entries in place in
 * the shared groupPositions and slotPositions lists. Both lists are saved once, after the loop,
 * and only when at least one group was counted as calibrated. If the health check fails, the step
 * returns before any metadata is read or written.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Installer.Utilities;
using Paprika.Application.Metadata;
using Paprika.Application.Metadata.Models;
using Paprika.Vision.Adapter;
using Paprika.Vision.Core;
using Paprika.Vision.Core.Requests;

namespace Paprika.Application.Installer.Executors.Steps.Updater;

/// <summary>
/// Locates each slot group's fiducial pair with the appliance camera. The configured search region is only a
/// guide for where to look. When exactly two converged fiducials are found, the group center is derived from
/// both prints and the group's slots are moved with it. Otherwise a warning is reported and the group is left unchanged.
/// </summary>
public class ApplianceAutoCalibrationExecutorStep : IApplianceUpdaterExecutorStep
{
    // Reject noise blobs that are smaller than 60%, or larger than 150%, of the expected print.
    private const double MinRadiusFactor = 0.6;
    private const double MaxRadiusFactor = 1.5;

    private readonly IVisionApiAdapter visionApiAdapter;

    public ApplianceAutoCalibrationExecutorStep(IVisionApiAdapter visionApiAdapter)
    {
        this.visionApiAdapter = visionApiAdapter;
    }

    public string Status => "Auto-calibrating slot group positions from fiducials...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        try
        {
            await visionApiAdapter.HealthCheck();
        }
        catch (Exception)
        {
            return new FeedbackWarningComponent("Vision API unavailable — skipping fiducial auto-calibration.");
        }

        var appliance = await ApplicationMetadata.Core.Appliance.Get();
        var allSlotGroups = await ApplicationMetadata.Core.ApplianceSlotGroups.Get();
        var allSlots = await ApplicationMetadata.Core.ApplianceSlots.Get();
        // The core metadata lists are narrowed to the stored appliance's Id, so groups and slots
        // that belong to other appliances are never searched or moved.
        var slotGroups = allSlotGroups.Where(group => group.ApplianceId == appliance.Id).ToList();
        var slots = allSlots.Where(slot => slot.ApplianceId == appliance.Id).ToList();

        var pixelScale = await GetPixelScale();
        var groupPositions = (await ApplicationMetadata.Sentinel.SlotGroupPositions.Get()).ToList();
        // Slot positions fall back to an empty list when none are stored, and then no slot is
        // moved; only group positions change.
        var slotPositions = (await ApplicationMetadata.Sentinel.SlotPositions.Exists()
            ? await ApplicationMetadata.Sentinel.SlotPositions.Get()
            : []).ToList();

        var calibrated = 0;
        var warnings = new List<string>();

        foreach (var slotGroup in slotGroups)
        {
            var options = installer.GetFiducialCalibrationOptions(slotGroup.Index);
            // A group without options is skipped silently: it adds no warning and is not counted.
            // If no group has options, the step ends with the "nothing to auto-calibrate" message.
            if (options == null) continue;

            var request = BuildRequest(options, pixelScale);
            var result = await visionApiAdapter.Fiducial(request);
            var fiducials = result.Fiducials.Where(fiducial => fiducial.Converged).ToList();

            // A result of zero, one, or three or more converged fiducials is rejected. The center
            // is derived from a pair, so any count other than two gives no defined midpoint.
            if (fiducials.Count != 2)
            {
                warnings.Add($"SG #{slotGroup.Index}: expected 2 converged fiducials, found {fiducials.Count} " +
                             $"({result.Fiducials.Count} candidates over {result.FramesInspected} frames) — group left unchanged.");
                continue;
            }

            ApplyCalibration(slotGroup, options, fiducials, groupPositions, slotPositions, slots);
            // The group is counted even when ApplyCalibration finds no stored position for it and
            // returns without changing anything.
            calibrated++;
        }

        if (calibrated > 0)
        {
            await ApplicationMetadata.Sentinel.SlotPositions.Set(
                slotPositions.OrderBy(slot => slot.Index).ThenBy(slot => slot.Id));
            await ApplicationMetadata.Sentinel.SlotGroupPositions.Set(
                groupPositions.OrderBy(group => group.Index));
        }

        // Warnings take priority, so a partial success is still reported as a warning, with the
        // number of groups that were calibrated.
        if (warnings.Count > 0)
        {
            return new FeedbackWarningComponent(
                $"Auto-calibrated {calibrated} slot group(s). {string.Join(" ", warnings)}");
        }

        if (calibrated == 0)
        {
            return new FeedbackSuccessComponent("No slot group has a fiducial search region — nothing to auto-calibrate.");
        }

        return new FeedbackSuccessComponent($"Auto-calibrated {calibrated} slot group(s) from fiducials!");
    }

    // Used when no pixel scale has been stored; the fallback is not written back to the metadata store.
    private const decimal NominalMillimetersPerPixelX = 0.00202m;
    private const decimal NominalMillimetersPerPixelY = 0.00188m;

    private static async Task<PixelScaleMetadata> GetPixelScale()
    {
        if (await ApplicationMetadata.Vision.PixelScale.Exists())
        {
            return await ApplicationMetadata.Vision.PixelScale.Get();
        }

        return new PixelScaleMetadata
        {
            MillimetersPerPixelX = NominalMillimetersPerPixelX,
            MillimetersPerPixelY = NominalMillimetersPerPixelY
        };
    }

    private static FiducialSearchRequest BuildRequest(FiducialCalibrationOptions options, PixelScaleMetadata pixelScale)
    {
        // Only the X scale is used for the radius, and Math.Abs keeps it positive if the axis is
        // flipped. Example: a 0.5 mm fiducial at 0.002 mm/px gives 250 px, so blobs from 150 to
        // 375 px are accepted.
        var nominalRadiusPixels = (double)options.FiducialRadiusMillimeters / Math.Abs((double)pixelScale.MillimetersPerPixelX);

        return new FiducialSearchRequest
        {
            RegionMin = new PointRequest(options.RegionMinX, options.RegionMinY, options.CalibrationZ),
            RegionMax = new PointRequest(options.RegionMaxX, options.RegionMaxY, options.CalibrationZ),
            MinRadiusPixels = nominalRadiusPixels * MinRadiusFactor,
            MaxRadiusPixels = nominalRadiusPixels * MaxRadiusFactor,
            MillimetersPerPixelX = (double)pixelScale.MillimetersPerPixelX,
            MillimetersPerPixelY = (double)pixelScale.MillimetersPerPixelY
        };
    }

    // Translates the group, and each of its slots and scan points, onto the midpoint of the measured fiducials.
    // When a nominal fiducial angle is configured, the slots are also rotated about the new group center by the
    // difference between the measured and the nominal fiducial angle.
    private static void ApplyCalibration(
        ApplianceSlotGroup slotGroup,
        FiducialCalibrationOptions options,
        List<FiducialLocation> fiducials,
        List<SlotGroupPositionMetadata> groupPositions,
        List<SlotPositionMetadata> slotPositions,
        List<ApplianceSlot> slots)
    {
        var first = new CalibrationPoint(fiducials[0].MachineX, fiducials[0].MachineY);
        var second = new CalibrationPoint(fiducials[1].MachineX, fiducials[1].MachineY);
        var measuredCenter = FiducialCalibrationGeometry.ToStoredPosition(
            FiducialCalibrationGeometry.GroupCameraCenter(first, second));
        // The rotation is in radians. Without a nominal angle it is zero, and the group and its
        // slots are only translated.
        var rotation = options.NominalFiducialAngleRadians is { } nominal
            ? FiducialCalibrationGeometry.FiducialAngle(first, second) - nominal
            : 0d;

        var existingGroupIndex = groupPositions.FindIndex(position => position.Id == slotGroup.Id);
        // A group with no stored position is left untouched, and its slots are not moved either.
        if (existingGroupIndex < 0) return;

        var existingGroup = groupPositions[existingGroupIndex];
        // The measured center is rounded to 2 decimals before the delta is taken, so the new group
        // position equals the rounded center. Example: stored X 100.00, measured 101.237, delta
        // 1.24, new X 101.24.
        var deltaX = Math.Round(measuredCenter.X, 2, MidpointRounding.AwayFromZero) - existingGroup.X;
        var deltaY = Math.Round(measuredCenter.Y, 2, MidpointRounding.AwayFromZero) - existingGroup.Y;
        // The pivot is the new group center, so rotation turns slots around the calibrated
        // position rather than the old one.
        var pivot = new CalibrationPoint(existingGroup.X + deltaX, existingGroup.Y + deltaY);

        groupPositions[existingGroupIndex] = new SlotGroupPositionMetadata
        {
            Id = existingGroup.Id,
            Index = existingGroup.Index,
            RowIndex = existingGroup.RowIndex,
            ColumnIndex = existingGroup.ColumnIndex,
            X = existingGroup.X + deltaX,
            Y = existingGroup.Y + deltaY
        };

        // Slot positions are matched to this group by Id, through the core slot records that carry
        // SlotGroupId.
        var slotIds = slots.Where(slot => slot.SlotGroupId == slotGroup.Id).Select(slot => slot.Id).ToHashSet();

        for (var index = 0; index < slotPositions.Count; index++)
        {
            var slot = slotPositions[index];
            if (!slotIds.Contains(slot.Id)) continue;

            // Every slot gets the same delta, pivot and rotation, so slots keep their layout
            // relative to the group. Only X and Y are rounded after the transform; Z and ScanRange
            // are carried over.
            var moved = Transform(new CalibrationPoint(slot.X, slot.Y), deltaX, deltaY, pivot, rotation);
            slotPositions[index] = new SlotPositionMetadata
            {
                Id = slot.Id,
                Index = slot.Index,
                Layout = slot.Layout,
                RowIndex = slot.RowIndex,
                ColumnIndex = slot.ColumnIndex,
                X = Math.Round(moved.X, 2, MidpointRounding.AwayFromZero),
                Y = Math.Round(moved.Y, 2, MidpointRounding.AwayFromZero),
                Z = slot.Z,
                ScanRange = slot.ScanRange,
                ScanPoints = slot.ScanPoints.Select(scanPoint => MoveScanPoint(scanPoint, deltaX, deltaY, pivot, rotation)).ToList()
            };
        }
    }

    /// <summary>
    /// Scan points are moved with the same parameters as their slot, so they stay aligned with it.
    /// Row and Column are kept.
    /// </summary>
    private static SlotScanPoint MoveScanPoint(SlotScanPoint scanPoint, decimal deltaX, decimal deltaY, CalibrationPoint pivot, double rotation)
    {
        var moved = Transform(new CalibrationPoint(scanPoint.X, scanPoint.Y), deltaX, deltaY, pivot, rotation);

        return new SlotScanPoint
        {
            X = Math.Round(moved.X, 2, MidpointRounding.AwayFromZero),
            Y = Math.Round(moved.Y, 2, MidpointRounding.AwayFromZero),
            Row = scanPoint.Row,
            Column = scanPoint.Column
        };
    }

    /// <summary>
    /// Translates first and then rotates about the pivot. When the rotation is exactly zero, the
    /// translated point is returned without a rotation call.
    /// </summary>
    private static CalibrationPoint Transform(CalibrationPoint point, decimal deltaX, decimal deltaY, CalibrationPoint pivot, double rotation)
    {
        var moved = new CalibrationPoint(point.X + deltaX, point.Y + deltaY);

        return rotation == 0d
            ? moved
            : FiducialCalibrationGeometry.RotateAbout(moved, pivot, rotation);
    }
}
