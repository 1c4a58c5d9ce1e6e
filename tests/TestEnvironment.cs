/*
 * Sets up the environment for the installer tests and drives the built installer the way a user
 * would. A module initializer points XDG_CONFIG_HOME at a new temporary folder before any test
 * runs. Parallel test runs are off for the assembly, because tests change process-wide environment
 * variables. ProgramTerminal launches the program under script, copies its output into a shared
 * buffer on a background task, and lets a test wait for text, type keys and wait for the exit
 * code.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// Points the program's metadata folder (ApplicationData) at a temporary folder before any test touches it.
/// </summary>
internal static class TestEnvironment
{
    public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "paprika-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Runs once when the test assembly loads, before any test code.
    /// </summary>
    [ModuleInitializer]
    public static void Initialize()
    {
        Directory.CreateDirectory(ConfigHome);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
    }
}

/// <summary>
/// Runs the built program in a terminal (through `script`), as a user does: waits for its text and types answers.
/// </summary>
internal sealed partial class ProgramTerminal : IDisposable
{
    public const string Enter = "\r";
    /// <summary>
    /// Down-arrow escape sequence, used to move through menu choices.
    /// </summary>
    public const string Down = "\u001b[B";

    private readonly Process process;
    private readonly StringBuilder output = new();
    private readonly Task copy;

    public ProgramTerminal(string configHome, IDictionary<string, string?> environment)
    {
        var program = Path.Combine(AppContext.BaseDirectory, "Paprika.Application.Installer.dll");
        // script gives the program a pseudo-terminal, so its console is interactive. In the script
        // options, -q suppresses script's own messages and -f flushes output after each write. -e
        // returns the child's exit code, -c names the command, and /dev/null discards the
        // transcript file.
        var start = new ProcessStartInfo("script", ["-qfec", $"dotnet \"{program}\"", "/dev/null"])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = configHome
        };
        // Caller variables are applied last, so they can override TERM or XDG_CONFIG_HOME.
        start.Environment["TERM"] = "xterm";
        start.Environment["XDG_CONFIG_HOME"] = configHome;
        foreach (var (name, value) in environment)
        {
            start.Environment[name] = value;
        }

        process = Process.Start(start)!;
        // Drains standard output continuously, so the child never stalls on a full pipe. The loop
        // ends when a read returns 0 at end of stream.
        copy = Task.Run(async () =>
        {
            var buffer = new char[4096];
            int read;
            while ((read = await process.StandardOutput.ReadAsync(buffer)) > 0)
            {
                // Output reads the builder from the test thread, so both sides lock on the same
                // object.
                lock (output) output.Append(buffer, 0, read);
            }
        });
    }

    public string Output
    {
        // Strips CSI sequences, character-set selections and carriage returns, so assertions match
        // plain text.
        get { lock (output) return AnsiEscape().Replace(output.ToString(), string.Empty); }
    }

    public void WaitFor(string text, int seconds = 60)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!Output.Contains(text))
        {
            // Fails once the deadline passes or the program has exited without printing the text.
            // The 500 ms pause lets the copy task collect the final output for the failure
            // message.
            if (DateTime.UtcNow > deadline || process.HasExited && !Output.Contains(text))
            {
                Thread.Sleep(500);
                Assert.Fail($"Expected \"{text}\" in:\n{Output}");
            }
            Thread.Sleep(100);
        }
    }

    public void Type(string keys)
    {
        process.StandardInput.Write(keys);
        process.StandardInput.Flush();
    }

    public int WaitForExit(int seconds = 120)
    {
        // After the timed wait succeeds, the untimed call lets Process finish its exit handling.
        // The copy task must then end as well, so Output is complete before ExitCode is read.
        Assert.True(process.WaitForExit(seconds * 1000), Output);
        process.WaitForExit();
        Assert.True(copy.Wait(seconds * 1000), Output);
        return process.ExitCode;
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, including the dotnet child started under script.
        if (!process.HasExited) process.Kill(true);
        process.Dispose();
    }

    [GeneratedRegex(@"\x1b\[[0-9;?]*[A-Za-z]|\x1b[()][A-Z0-9]|\r")]
    private static partial Regex AnsiEscape();
}
