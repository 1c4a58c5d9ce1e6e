/*
 * Exercises the fiducial auto-calibration step for slot group 10 against the vision service.
 * Calibrate installs a model, places its slots with the updater step and writes the given
 * fiducials to a temporary JSON file. When fiducials are given it starts a vision server that
 * reads that file; it can also point the vision URL environment variable elsewhere. It then runs
 * the step and returns the feedback as console text. The tests compare that text, and the stored
 * group and slot positions, with what a fiducial pair, a wrong count, a model without regions or
 * an unreachable service should give.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Executors.Steps.Updater;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Installer.Installers.Belravik;
using Paprika.Application.Metadata;
using Spectre.Console.Testing;
using static Paprika.Application.Installer.Tests.ExistingApplianceTests;
using static Paprika.Application.Installer.Tests.InstallerHarness;

namespace Paprika.Application.Installer.Tests;

public class AutoCalibrationTests : IClassFixture<PlatformStandIn>
{
    /// <summary>Line V1 with a nominal fiducial angle of zero, so a tilted fiducial pair rotates the slots.</summary>
    private class LevelLineV1ApplianceInstaller : LineV1ApplianceInstaller
    {
        /// <summary>
        /// Keeps every region, height and radius setting of the base options, and returns null
        /// where the base has none. Only the nominal angle is set to zero, so the full angle of the
        /// fiducial pair becomes the rotation.
        /// </summary>
        public override FiducialCalibrationOptions? GetFiducialCalibrationOptions(int slotGroupIndex) =>
            base.GetFiducialCalibrationOptions(slotGroupIndex) is { } options
                ? new FiducialCalibrationOptions
                {
                    RegionMinX = options.RegionMinX, RegionMinY = options.RegionMinY, RegionMaxX = options.RegionMaxX,
                    RegionMaxY = options.RegionMaxY, CalibrationZ = options.CalibrationZ,
                    FiducialRadiusMillimeters = options.FiducialRadiusMillimeters, NominalFiducialAngleRadians = 0
                }
                : null;
    }

    /// <summary>Installs the model, places its slots as Update does, and runs the calibration step against vision.</summary>
    private static async Task<string> Calibrate(IApplianceInstaller installer, string? visionUrl = null, params (decimal X, decimal Y)[] fiducials)
    {
        await Installed(installer.Model);
        // Slot positions have to exist before the calibration step moves them; this places them
        // the way Update does.
        await new ApplianceUpdaterSlotsPositionsExecutorStep().Execute(installer);
        var fiducialsFile = Path.GetTempFileName();
        // The file holds objects with x and y, which the server's FileJson options read as
        // Fiducial records.
        await File.WriteAllTextAsync(fiducialsFile, System.Text.Json.JsonSerializer.Serialize(fiducials.Select(f => new { x = f.X, y = f.Y })));
        // A separate server is started only when fiducials are given, and it reads them through
        // the Vision:FiducialsFile setting of PlatformServer.Create.
        using var vision = fiducials.Length > 0 ? PlatformStandIn.Start("--Vision:FiducialsFile=" + fiducialsFile) : null;
        // The previous vision URL is kept and put back in finally, so a URL set for one test does
        // not leak into later ones; restoring null removes the variable.
        var previousVision = Environment.GetEnvironmentVariable(Constants.VisionApiUrlEnvironmentVariable);
        if (visionUrl is not null) Environment.SetEnvironmentVariable(Constants.VisionApiUrlEnvironmentVariable, visionUrl);
        try
        {
            var feedback = await Resolve<ApplianceAutoCalibrationExecutorStep>().Execute(installer);
            var console = new TestConsole();
            // A wide console keeps long feedback lines from wrapping, so each asserted phrase
            // stays on one line.
            console.Profile.Width = 250;
            console.Write(feedback.GetContent());
            return console.Output;
        }
        finally
        {
            Environment.SetEnvironmentVariable(Constants.VisionApiUrlEnvironmentVariable, previousVision);
        }
    }

    [Fact]
    public async Task A_region_holding_other_than_two_fiducials_leaves_the_group_unchanged_with_a_warning()
    {
        // Three fiducials are supplied and the step expects exactly two, so it reports the count
        // and SG #10 stays at its placed centre of 19.5, 18.7.
        var output = await Calibrate(new LineV1ApplianceInstaller(), null, (15.0m, 18.7m), (24.0m, 18.7m), (20m, 25m));

        Assert.Contains("SG #10: expected 2 converged fiducials, found 3 (3 candidates over", output);
        Assert.Equal((19.5m, 18.7m), ((await Sg10Position()).X, (await Sg10Position()).Y));
    }

    [Fact]
    public async Task A_tilted_fiducial_pair_rotates_the_slots_about_the_new_group_centre()
    {
        // The pair differs by 9 mm in X and 2 mm in Y, so its angle is atan2(2, 9), about 0.219
        // rad; with a nominal angle of zero, that whole angle is the rotation.
        var output = await Calibrate(new LevelLineV1ApplianceInstaller(), null, (15m, 17.7m), (24m, 19.7m));

        Assert.Contains("Auto-calibrated 1 slot group(s) from fiducials!", output);
        var group = await Sg10Position();
        Assert.Equal((CalibratedSg10.X, CalibratedSg10.Y), (group.X, group.Y));
        var angle = Math.Atan2(2, 9);
        var slots = (await ApplicationMetadata.Core.ApplianceSlots.Get()).Where(slot => slot.SlotGroupId == group.Id).Select(slot => slot.Id).ToHashSet();
        var placed = new LineV1ApplianceInstaller();
        var sg10 = (await ApplicationMetadata.Core.ApplianceSlotGroups.Get()).Single(slotGroup => slotGroup.Index == 10);
        foreach (var slot in (await ApplicationMetadata.Core.ApplianceSlots.Get()).Where(slot => slots.Contains(slot.Id)))
        {
            foreach (var nominal in placed.GetSlotPositionMetadata(sg10, slot))
            {
                // Each nominal slot position is taken as an offset from the placed group centre
                // 19.5, 18.7, rotated by the angle and added to the calibrated centre. For
                // example, an offset of (1, 0) becomes about (0.976, 0.217). Each position must
                // match within 0.011 mm.
                var (offsetX, offsetY) = ((double)(nominal.X - 19.5m), (double)(nominal.Y - 18.7m));
                var moved = (await ApplicationMetadata.Sentinel.SlotPositions.Get()).Single(position => position.Id == slot.Id && position.Layout == nominal.Layout);
                Assert.Equal((double)group.X + offsetX * Math.Cos(angle) - offsetY * Math.Sin(angle), (double)moved.X, 0.011);
                Assert.Equal((double)group.Y + offsetX * Math.Sin(angle) + offsetY * Math.Cos(angle), (double)moved.Y, 0.011);
            }
        }
    }

    [Fact]
    public async Task A_model_without_search_regions_has_nothing_to_auto_calibrate()
    {
        // No fiducials are passed, so no server is started, and the model's lack of search regions
        // alone decides the message.
        var output = await Calibrate(new BelravikV1ApplianceInstaller());

        Assert.Contains("No slot group has a fiducial search region — nothing to auto-calibrate.", output);
    }

    [Fact]
    public async Task Unreachable_vision_is_a_warning_and_changes_nothing()
    {
        // The vision URL is set to ClosedPortUrl(), so the step reports the service unavailable
        // and SG #10 keeps its placed centre.
        var output = await Calibrate(new LineV1ApplianceInstaller(), ClosedPortUrl());

        Assert.Contains("Vision API unavailable — skipping fiducial auto-calibration.", output);
        Assert.Equal((19.5m, 18.7m), ((await Sg10Position()).X, (await Sg10Position()).Y));
    }
}
