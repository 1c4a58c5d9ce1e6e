/*
 * Console scripts a TestConsole from Text and Choice answers. Resolve builds an executor from
 * Program's own services. Run points AnsiConsole at the script and changes the working directory
 * for the length of one Execute. ClearMetadata empties the shared metadata folder between
 * installs.
 */
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Executors;
using Paprika.Application.Metadata;
using Spectre.Console;
using Spectre.Console.Testing;

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// Runs the installer in this process as Program does (its own service configuration and executors), with prompts
/// answered through a Spectre.Console TestConsole, in an empty metadata folder and a fresh working directory.
/// </summary>
internal static class InstallerHarness
{
    /// <summary>
    /// The credentials the platform fixture accepts for a successful sign-in.
    /// </summary>
    public const string Technician = "technician@paprika.test";
    public const string TechnicianPassword = "Technician-1";

    /// <summary>
    /// The metadata folder is the directory that holds the appliance unit's file.
    /// </summary>
    public static string MetadataFolder => Path.GetDirectoryName(ApplicationMetadata.UnitPath(ApplicationMetadata.Core.Appliance))!;

    public static void ClearMetadata()
    {
        // Only top-level files are deleted; subdirectories are left in place.
        foreach (var file in Directory.GetFiles(MetadataFolder))
        {
            File.Delete(file);
        }
    }

    public static TestConsole Console(params Action<TestConsoleInput>[] answers)
    {
        var console = new TestConsole().Interactive();
        // A wide profile stops long messages from wrapping, so the phrases the tests match with
        // Contains stay on one line.
        console.Profile.Width = 250;
        foreach (var answer in answers)
        {
            // Every answer is queued before the run starts, and prompts consume them in order.
            answer(console.Input);
        }

        return console;
    }

    /// <summary>
    /// Presses DownArrow the given number of times, then Enter; zero presses selects the first
    /// entry.
    /// </summary>
    public static Action<TestConsoleInput> Choice(int downs) => input =>
    {
        for (var index = 0; index < downs; index++) input.PushKey(ConsoleKey.DownArrow);
        input.PushKey(ConsoleKey.Enter);
    };

    public static Action<TestConsoleInput> Text(string text) => input => input.PushTextWithEnter(text);

    public static async Task Run(IExecutor executor, TestConsole console, string workingDirectory)
    {
        var previousDirectory = Directory.GetCurrentDirectory();
        // AnsiConsole.Console is process-wide and is not put back afterwards; each Run replaces
        // it.
        AnsiConsole.Console = console;
        Directory.SetCurrentDirectory(workingDirectory);
        try
        {
            await executor.Execute();
        }
        finally
        {
            // The process-wide current directory is restored even when Execute throws.
            Directory.SetCurrentDirectory(previousDirectory);
        }
    }

    public static T Resolve<T>() where T : notnull
    {
        // Each call builds a new provider, so services resolved by separate calls share no
        // singleton instances.
        return Program.ConfigureServices().BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<T>();
    }
}
