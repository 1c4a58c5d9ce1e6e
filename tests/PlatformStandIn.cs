using Microsoft.AspNetCore.Builder;
using Platform;

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// Starts the platform stand-in (stubs/Platform: identity, Assets, Appliances and vision) in this process on a free
/// loopback port and points this process's IDENTITY_API_URL, ASSETS_API_URL, APPLIANCES_API_URL and VISION_API_URL
/// at it (the programs that <see cref="ProgramTerminal"/> starts inherit them); Dispose stops it and
/// restores the variables. Usable as a class fixture; <see cref="Start"/> takes settings such as
/// <c>--Vision:FiducialsFile=/path/fiducials.json</c>.
/// </summary>
public sealed class PlatformStandIn : IDisposable
{
    private static readonly (string Variable, string Prefix)[] Services =
    [
        (Constants.IdentityApiUrlEnvironmentVariable, "identity"),
        (Constants.AssetsApiUrlEnvironmentVariable, "assets"),
        (Constants.AppliancesApiUrlEnvironmentVariable, "appliances"),
        (Constants.VisionApiUrlEnvironmentVariable, "vision")
    ];

    private readonly WebApplication app;
    private readonly Dictionary<string, string?> previous = [];

    public PlatformStandIn() : this([])
    {
    }

    private PlatformStandIn(string[] settings)
    {
        // Port 0 lets the OS choose a free port. The settings come last, so they override the
        // defaults given before them.
        app = PlatformServer.Create(["--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning", .. settings]);
        // Constructors cannot await, so startup blocks. Urls holds the bound address only once the
        // server has started.
        app.StartAsync().GetAwaiter().GetResult();
        Url = app.Urls.Single();
        Variables = Services.ToDictionary(service => service.Variable, service => $"{Url}/{service.Prefix}");
        foreach (var (variable, url) in Variables)
        {
            // Values are saved before being overwritten. Restoring a null value removes the
            // variable.
            previous[variable] = Environment.GetEnvironmentVariable(variable);
            // Environment variables are process-wide, so two instances alive at once leave them
            // pointing at whichever started last.
            Environment.SetEnvironmentVariable(variable, url);
        }
    }

    /// <summary>The stand-in's address, e.g. http://127.0.0.1:41234.</summary>
    public string Url { get; }

    /// <summary>The four *_API_URL variables and their values.</summary>
    public IReadOnlyDictionary<string, string> Variables { get; }

    public static PlatformStandIn Start(params string[] settings) => new(settings);

    public void Dispose()
    {
        foreach (var (variable, value) in previous)
        {
            Environment.SetEnvironmentVariable(variable, value);
        }

        app.StopAsync().GetAwaiter().GetResult();
        ((IDisposable)app).Dispose();
    }
}
