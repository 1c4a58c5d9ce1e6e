namespace Paprika.Application.Installer.Tests;

public class ProgramStartTests
{
    [Fact]
    public void Start_WithEmptyMetadataFolder_ShowsHeaderAndAsksForTheEmailAddress()
    {
        var configHome = Directory.CreateTempSubdirectory("paprika-start-").FullName;

        var (_, output) = TestEnvironment.RunProgram(configHome, new Dictionary<string, string>());

        Assert.Contains("Paprika.Application.Installer", output);
        Assert.Contains("1. Appliance Installation - Checking Existing Appliance", output);
        Assert.Contains("No previously configured appliance found", output);
        Assert.Contains("Enter your email address:", output);
    }
}
