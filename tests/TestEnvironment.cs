using System.Diagnostics;
using System.Runtime.CompilerServices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// Points the program's metadata folder (ApplicationData) at a temporary folder before any test touches it,
/// and runs the built program as a user does.
/// </summary>
internal static class TestEnvironment
{
    public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "paprika-tests-" + Guid.NewGuid().ToString("N"));

    [ModuleInitializer]
    public static void Initialize()
    {
        Directory.CreateDirectory(ConfigHome);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
    }

    public static (int ExitCode, string Output) RunProgram(string configHome, IDictionary<string, string> environment, string input = "")
    {
        var program = Path.Combine(AppContext.BaseDirectory, "Paprika.Application.Installer.dll");
        var start = new ProcessStartInfo("dotnet", [program])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = configHome
        };
        start.Environment["XDG_CONFIG_HOME"] = configHome;
        foreach (var (name, value) in environment)
        {
            start.Environment[name] = value;
        }

        using var process = Process.Start(start)!;
        process.StandardInput.Write(input);
        process.StandardInput.Close();
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        process.WaitForExit(60_000);
        return (process.ExitCode, output.Result + error.Result);
    }
}
