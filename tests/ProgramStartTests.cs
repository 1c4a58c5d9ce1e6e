/*
 * Starts the built installer in a terminal with an empty metadata folder and checks its first
 * screen. It also checks that a feedback error message containing square brackets prints exactly
 * as written.
 */
using Paprika.Application.Installer.Components;
using Spectre.Console.Testing;

namespace Paprika.Application.Installer.Tests;

public class ProgramStartTests
{
    [Fact]
    public void Start_WithEmptyMetadataFolder_ShowsHeaderAndAsksForTheEmailAddress()
    {
        var configHome = Directory.CreateTempSubdirectory("paprika-start-").FullName;
        // An empty dictionary adds no variables beyond TERM and XDG_CONFIG_HOME, so the program
        // sees a fresh temporary folder with no saved appliance.
        using var terminal = new ProgramTerminal(configHome, new Dictionary<string, string?>());

        terminal.WaitFor("Enter your email address:");

        Assert.Contains("Paprika.Application.Installer", terminal.Output);
        Assert.Contains("1. Appliance Installation - Checking Existing Appliance", terminal.Output);
        Assert.Contains("No previously configured appliance found", terminal.Output);
    }

    [Fact]
    public void Feedback_ShowsAMessageWithSquareBracketsAsWritten()
    {
        var console = new TestConsole();
        // A wide profile keeps the long message on one line, so Contains can match it without a
        // line break inside it.
        console.Profile.Width = 200;

        console.Write(new FeedbackErrorComponent("An error occurred during the update process: Path '[0].index' is invalid.").GetContent());

        Assert.Contains("An error occurred during the update process: Path '[0].index' is invalid.", console.Output);
    }
}
