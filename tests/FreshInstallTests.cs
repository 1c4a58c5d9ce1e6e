/*
 * Checks a first install end to end for both models. Through the in-process harness it verifies
 * sign-in, the newest firmware and its unit files, the stored key pair, the default parameters,
 * the ten slot groups and their positions, and the range defaults. Through the real program in a
 * terminal it checks that a malformed email address is asked for again and that rejected
 * credentials end the run before installer selection. Finally it calls each installer's slot group
 * geometry directly.
 */
using System.Security.Cryptography;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Paprika.Application.Installer.Executors;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Installer.Installers.Belravik;
using Paprika.Application.Metadata;
using static Paprika.Application.Installer.Tests.InstallerHarness;

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// The platform fixture supplies the environment variables used for the terminal runs.
/// </summary>
public class FreshInstallTests(PlatformStandIn platform) : IClassFixture<PlatformStandIn>
{
    /// <summary>
    /// In each row, modelChoice is the number of DownArrow presses at the model prompt, and the
    /// type is the parameters class that model should store.
    /// </summary>
    [Theory]
    [InlineData(ApplianceModelType.BelravikV1, 0, typeof(BelravikV1ApplianceParameters))]
    [InlineData(ApplianceModelType.LineV1, 1, typeof(LineV1ApplianceParameters))]
    public async Task Fresh_install_signs_in_installs_the_newest_firmware_and_registers_the_appliance(
        ApplianceModelType model, int modelChoice, Type parametersType)
    {
        // Starts from an empty folder so the executor takes the first-install path.
        ClearMetadata();
        var workingDirectory = Directory.CreateTempSubdirectory("paprika-install-").FullName;
        var console = Console(Text(Technician), Text(TechnicianPassword), Choice(modelChoice));

        await Run(Resolve<ApplicationExecutor>(), console, workingDirectory);

        Assert.Contains("Successfully validated as Tessa Technician <technician@paprika.test at Paprika Fertility Clinic>!", console.Output);
        Assert.Contains("Installation completed successfully!", console.Output);
        var appliance = await ApplicationMetadata.Core.Appliance.Get();
        Assert.Equal(model, appliance.Model);
        // The customer id is stored on its own as well, and it must match the appliance's.
        Assert.Equal(appliance.CustomerId, await ApplicationMetadata.Core.CustomerId.Get());
        var firmware = await ApplicationMetadata.Core.Firmware.Get();
        // The firmware recorded is the newest version the platform fixture serves for the chosen
        // model.
        Assert.Equal(("1.1.0", model), (firmware.Version, firmware.ApplianceModelType));
        // Every unit file extracted from the firmware must have the current user and the working
        // directory written into it.
        foreach (var unit in Directory.GetFiles(Path.Combine(workingDirectory, "Paprika.Firmware", "Units")))
        {
            var text = await File.ReadAllTextAsync(unit);
            Assert.Contains($"User={Environment.UserName}", text);
            Assert.Contains($"WorkingDirectory={workingDirectory}", text);
        }

        // Importing the stored private key and exporting its public half shows that the two stored
        // keys form one RSA pair; both are in PKCS#1 form.
        using var rsa = RSA.Create();
        rsa.ImportRSAPrivateKey(await ApplicationMetadata.Security.PrivateKey.Get(), out _);
        Assert.Equal(rsa.ExportRSAPublicKey(), await ApplicationMetadata.Security.PublicKey.Get());

        // The cast throws if the stored parameters are not a Belravik-family type.
        var parameters = (BasicBelravikFamilyApplianceParameters)await ApplicationMetadata.Core.ApplianceParameters.Get();
        // The parameters have the model-specific type and share the appliance's id.
        Assert.Equal((parametersType, appliance.Id), (parameters.GetType(), parameters.Id));
        Assert.Equal((37m, 0.05m, 0.05m), (parameters.Temperature, parameters.OxygenPercentage, parameters.CarbonDioxidePercentage));

        var groups = (await ApplicationMetadata.Core.ApplianceSlotGroups.Get()).ToList();
        // Ten groups, labelled SG #1 to SG #10 in index order.
        Assert.Equal(Enumerable.Range(1, 10).Select(index => $"SG #{index}"), groups.Select(group => group.Label));
        Assert.All(groups, group => Assert.Equal(appliance.Id, group.ApplianceId));
        var positions = (await ApplicationMetadata.Sentinel.SlotGroupPositions.Get()).ToList();
        // Exactly one position for each group, in the same order as the groups.
        Assert.Equal(groups.Select(group => group.Id), positions.Select(position => position.Id));

        Assert.Equal(180m, await ApplicationMetadata.Sentinel.ScannerPeriodInSeconds.Get());
        Assert.Equal(1m, await ApplicationMetadata.Vision.CalibrationPullOff.Get());
        Assert.Equal(392m, (await ApplicationMetadata.Vision.SpatialRange.Get()).X.End);
        Assert.Equal(20m, (await ApplicationMetadata.Sentinel.SafeMovementRange.Get()).Y.End);
        Assert.Equal(1m, (await ApplicationMetadata.Sentinel.SafeFocusRange.Get()).End);
    }

    /// <summary>
    /// The two rows cover a wrong password and an account without the required permissions; each
    /// names the reason the program should print.
    /// </summary>
    [Theory]
    [InlineData(Technician, "wrong-password", "401 (Unauthorized)")]
    [InlineData("operator@paprika.test", "Operator-1", "User doesn't have required permissions.")]
    public void Sign_in_asks_again_for_a_malformed_address_and_ends_on_rejected_credentials(string email, string password, string reason)
    {
        // A new config home holds no appliance, so the program starts at sign-in.
        var configHome = Directory.CreateTempSubdirectory("paprika-signin-").FullName;
        using var terminal = new ProgramTerminal(configHome, platform.Variables.ToDictionary(pair => pair.Key, pair => (string?)pair.Value));

        terminal.WaitFor("Enter your email address:");
        // An address with no @ must be refused and asked for again, not sent off for validation.
        terminal.Type("technician-at-paprika" + ProgramTerminal.Enter);
        terminal.WaitFor("Please enter a valid email address!");
        terminal.Type(email + ProgramTerminal.Enter);
        terminal.WaitFor("Enter your password:");
        terminal.Type(password + ProgramTerminal.Enter);

        // Rejected credentials end the program with a nonzero exit code.
        Assert.NotEqual(0, terminal.WaitForExit());
        Assert.Contains("Couldn't validate your credentials.", terminal.Output);
        // Line endings are turned into spaces, so a reason the terminal wrapped over several lines
        // still matches.
        Assert.Contains(reason, terminal.Output.ReplaceLineEndings(" "));
        // The run must stop before it reaches installer selection.
        Assert.DoesNotContain("Installer selection", terminal.Output);
    }

    [Fact]
    public void Slot_group_positions_follow_each_models_geometry()
    {
        // Only Index affects the position; the other fields are placeholders.
        ApplianceSlotGroup Group(int index) => new()
        {
            Id = Guid.NewGuid(), ApplianceId = Guid.Empty, Index = index, Label = $"SG #{index}", SlotCount = null,
            CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow
        };

        var belravik = new BelravikV1ApplianceInstaller();
        var line = new LineV1ApplianceInstaller();

        // Tuples are (row, column, x, y). On LineV1, group 10 sits at (19.5, 18.7), the midpoint
        // of the fiducials at (15, 18.7) and (24, 18.7): (15 + 24) / 2 = 19.5.
        Assert.Equal((1, 4, 60.5m, 71.7m), Position(belravik, Group(1)));
        Assert.Equal((0, 0, 22.5m, 57.5m), Position(belravik, Group(10)));
        Assert.Equal((0, 3, 51m, 57.5m), Position(line, Group(7)));
        Assert.Equal((0, 0, 19.5m, 18.7m), Position(line, Group(10)));

        static (int, int, decimal, decimal) Position(IApplianceInstaller installer, ApplianceSlotGroup group)
        {
            var position = installer.GetSlotGroupPositionMetadata(group);
            return (position.RowIndex, position.ColumnIndex, position.X, position.Y);
        }
    }
}
