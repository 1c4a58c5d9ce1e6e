/*
 * Tests the installer's menu for an appliance that is already installed. Each test first calls
 * Installed, which runs a full first install in-process and then adds slots to every group.
 * Overwrite, Update and AutoCalibrate then run the executor again through Choose, answering the
 * menu, and check the printed output and the stored metadata. Cancel and the unreachable API case
 * instead start the real program in a ProgramTerminal and check its exit code and output. All of
 * these tests read and write the one metadata folder that ApplicationMetadata exposes.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Executors;
using Paprika.Application.Installer.Executors.Steps.Updater;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Installer.Installers.Belravik;
using Paprika.Application.Installer.Utilities;
using Paprika.Application.Metadata;
using Paprika.Application.Metadata.Models;
using static Paprika.Application.Installer.Tests.InstallerHarness;

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// The class fixture is shared by every test in the class; here it only supplies the environment
/// variables passed to ProgramTerminal runs.
/// </summary>
public class ExistingApplianceTests(PlatformStandIn platform) : IClassFixture<PlatformStandIn>
{
    /// <summary>
    /// Menu entries counted as DownArrow presses from the first entry. Choice(Cancel) pushes three
    /// downs and then Enter, and the Cancel test types three Down keys in the same way.
    /// </summary>
    private const int Overwrite = 0, Update = 1, AutoCalibrate = 2, Cancel = 3;

    // The default fiducials of the stand-in lie at (15, 18.7) and (24, 18.7), in Line V1's SG #10 search region.
    internal static readonly CalibrationPoint CalibratedSg10 = FiducialCalibrationGeometry.ToStoredPosition(new(19.5m, 18.7m));

    /// <summary>An appliance as a fresh install leaves it, plus the slots its runtime writes (five a slot group).</summary>
    internal static async Task<Appliance> Installed(ApplianceModelType model)
    {
        // Empties the folder first so the run below takes the first-install path, not the menu
        // that later runs reach once an appliance is stored.
        ClearMetadata();
        // The model is picked by position: one DownArrow selects LineV1 and no press keeps the
        // first entry, BelravikV1, as in the FreshInstallTests rows 0 and 1.
        var console = Console(Text(Technician), Text(TechnicianPassword), Choice(model == ApplianceModelType.LineV1 ? 1 : 0));
        // Every run gets its own temporary working directory, so firmware files from earlier
        // installs are not reused.
        await Run(Resolve<ApplicationExecutor>(), console, Directory.CreateTempSubdirectory("paprika-install-").FullName);
        var appliance = await ApplicationMetadata.Core.Appliance.Get();
        var groups = await ApplicationMetadata.Core.ApplianceSlotGroups.Get();
        // Gives every stored slot group slots indexed 1 to 5 with fresh ids. With the ten groups a
        // first install creates, that makes 50 slots.
        await ApplicationMetadata.Core.ApplianceSlots.Set(groups.SelectMany(group => Enumerable.Range(1, 5).Select(index =>
            new ApplianceSlot { Id = Guid.NewGuid(), ApplianceId = appliance.Id, SlotGroupId = group.Id, Index = index })).ToList());
        return appliance;
    }

    /// <summary>
    /// Answers the first prompt with the menu choice and later prompts with the given answers in
    /// order, then returns all console output. The continuation reads Output whether or not Execute
    /// threw, so failures show up as missing text in the assertions.
    /// </summary>
    private static Task<string> Choose(int choice, params Action<Spectre.Console.Testing.TestConsoleInput>[] answers)
    {
        var console = Console([Choice(choice), .. answers]);
        return Run(Resolve<ApplicationExecutor>(), console, Directory.CreateTempSubdirectory("paprika-run-").FullName)
            .ContinueWith(_ => console.Output);
    }

    /// <summary>
    /// Single throws unless exactly one stored group position has Index 10.
    /// </summary>
    internal static async Task<SlotGroupPositionMetadata> Sg10Position() =>
        (await ApplicationMetadata.Sentinel.SlotGroupPositions.Get()).Single(position => position.Index == 10);

    [Fact]
    public async Task Overwrite_backs_up_the_metadata_folder_and_installs_a_new_appliance()
    {
        // The first install uses BelravikV1, so the LineV1 check at the end shows the overwrite
        // really installed again instead of keeping the old appliance.
        var previous = await Installed(ApplianceModelType.BelravikV1);

        // After Overwrite the full sign-in and model prompts run again; Choice(1) selects LineV1.
        var output = await Choose(Overwrite, Text(Technician), Text(TechnicianPassword), Choice(1));

        Assert.Contains($"same appliance as the one you installed previously <{previous.Id}>", output);
        Assert.Contains("Installation completed successfully!", output);
        // The backup is a sibling of the metadata folder, named after the old appliance id in N
        // format (32 hex digits, no hyphens).
        var backup = Path.Combine(Path.GetDirectoryName(MetadataFolder)!, $"Paprika.Backup.{previous.Id:N}");
        // The old appliance file is still present in the backup and still holds the old id.
        Assert.Contains(previous.Id.ToString(), await File.ReadAllTextAsync(Path.Combine(backup, "appliance.yaml")));
        var current = await ApplicationMetadata.Core.Appliance.Get();
        Assert.NotEqual(previous.Id, current.Id);
        Assert.Equal(ApplianceModelType.LineV1, current.Model);
    }

    [Fact]
    public async Task Update_recomputes_slot_and_group_positions_calibrates_and_saves_local_settings()
    {
        await Installed(ApplianceModelType.LineV1);
        // A value of 1 is stored first, so the later check for 180 proves that Update wrote the
        // setting itself instead of leaving the stored value.
        await ApplicationMetadata.Sentinel.ScannerPeriodInSeconds.Set(1);
        var slots = (await ApplicationMetadata.Core.ApplianceSlots.Get()).ToList();

        // Update needs no answers beyond the menu choice.
        var output = await Choose(Update);

        Assert.Contains("Appliance settings updated successfully!", output);
        var positions = (await ApplicationMetadata.Sentinel.SlotPositions.Get()).ToList();
        // There are three positions per slot, one for each layout, so 50 slots give 150 positions.
        Assert.Equal(slots.Count * 3, positions.Count);
        // For every slot, its positions come in the fixed order GPS, Abs5, Polar5.
        Assert.All(slots, slot => Assert.Equal(
            [ApplianceSlotGroupLayout.BelravikGps, ApplianceSlotGroupLayout.BelravikAbs5, ApplianceSlotGroupLayout.BelravikPolar5],
            positions.Where(position => position.Id == slot.Id).Select(position => position.Layout)));
        // Update also calibrates: SG #10 ends at the same stored position that the
        // auto-calibration test expects.
        Assert.Equal((CalibratedSg10.X, CalibratedSg10.Y), ((await Sg10Position()).X, (await Sg10Position()).Y));
        Assert.Equal(180m, await ApplicationMetadata.Sentinel.ScannerPeriodInSeconds.Get());
    }

    [Fact]
    public async Task Auto_calibration_moves_sg10_and_its_slots_onto_the_fiducials_midpoint_plus_the_scan_frame_offset()
    {
        await Installed(ApplianceModelType.LineV1);
        // Writes slot positions through the updater step directly, without any console, so
        // auto-calibration has slot positions to move.
        await new ApplianceUpdaterSlotsPositionsExecutorStep().Execute(new LineV1ApplianceInstaller());
        var before = await Sg10Position();
        // Ids of the slots that belong to SG #10, used to tell its slots apart from all the others
        // below.
        var sg10Slots = (await ApplicationMetadata.Core.ApplianceSlots.Get()).Where(slot => slot.SlotGroupId == before.Id).Select(slot => slot.Id).ToHashSet();
        var slotsBefore = (await ApplicationMetadata.Sentinel.SlotPositions.Get()).ToList();

        var output = await Choose(AutoCalibrate);

        // Only the group whose search region holds the fiducials is calibrated, so the count is 1.
        Assert.Contains("Auto-calibrated 1 slot group(s) from fiducials!", output);
        Assert.Equal((CalibratedSg10.X, CalibratedSg10.Y), ((await Sg10Position()).X, (await Sg10Position()).Y));
        // How far calibration moved the group centre.
        var (deltaX, deltaY) = (CalibratedSg10.X - before.X, CalibratedSg10.Y - before.Y);
        // The two fiducials share y 18.7, so their angle is zero and no rotation is expected. Each
        // SG #10 slot moves by exactly the group's delta, every other slot keeps its coordinates,
        // and the list order is unchanged.
        Assert.Equal(
            slotsBefore.Select(slot => sg10Slots.Contains(slot.Id) ? (slot.X + deltaX, slot.Y + deltaY) : (slot.X, slot.Y)),
            (await ApplicationMetadata.Sentinel.SlotPositions.Get()).Select(slot => (slot.X, slot.Y)));
    }

    [Fact]
    public async Task Cancel_says_goodbye_and_ends_the_program()
    {
        await Installed(ApplianceModelType.BelravikV1);
        // The real program runs with the config home the harness metadata lives under, so it finds
        // the appliance just installed and shows the menu.
        using var terminal = new ProgramTerminal(TestEnvironment.ConfigHome, Variables());

        terminal.WaitFor("What do you want to do?");
        // All three Down presses and the Enter go in a single write.
        terminal.Type(string.Concat(Enumerable.Repeat(ProgramTerminal.Down, Cancel)) + ProgramTerminal.Enter);

        // Cancel is a normal exit, so the code is 0.
        Assert.Equal(0, terminal.WaitForExit());
        Assert.Contains("Ok, bye!", terminal.Output);
    }

    [Fact]
    public void Unreachable_platform_api_after_sign_in_ends_the_run_with_installation_failed()
    {
        var variables = Variables();
        // Only the appliances API URL is redirected to a port that nothing listens on.
        variables[Constants.AppliancesApiUrlEnvironmentVariable] = ClosedPortUrl();
        // A fresh config home holds no appliance, so the program begins with sign-in.
        using var terminal = new ProgramTerminal(Directory.CreateTempSubdirectory("paprika-failure-").FullName, variables);

        terminal.WaitFor("Enter your email address:");
        terminal.Type(Technician + ProgramTerminal.Enter);
        terminal.WaitFor("Enter your password:");
        terminal.Type(TechnicianPassword + ProgramTerminal.Enter);
        // The model prompt appearing shows that sign-in got through despite the redirected API
        // URL.
        terminal.WaitFor("Which model is this appliance?");
        // Enter keeps the first model.
        terminal.Type(ProgramTerminal.Enter);

        // A failed installation makes the program exit with code 1.
        Assert.Equal(1, terminal.WaitForExit());
        Assert.Contains("Installation failed: Connection refused", terminal.Output);
    }

    /// <summary>
    /// Binding to port 0 lets the operating system pick a free loopback port. Stopping the listener
    /// straight away leaves that port closed, so connections to the returned URL are refused.
    /// </summary>
    internal static string ClosedPortUrl()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return $"http://127.0.0.1:{port}";
    }

    /// <summary>
    /// Builds a new copy on each call, so a test can change one entry without touching the
    /// fixture's dictionary.
    /// </summary>
    private Dictionary<string, string?> Variables() =>
        platform.Variables.ToDictionary(pair => pair.Key, pair => (string?)pair.Value);
}
