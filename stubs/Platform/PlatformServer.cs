// Stand-in for the four services the installer calls: builds the one web app that serves the identity service,
// the Assets and Appliances APIs and the vision service under /identity, /assets, /appliances and /vision.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Platform;

public static class PlatformServer
{
    /// <summary>Reads the JSON files shipped with the stand-in (camelCase, comments allowed).</summary>
    internal static readonly JsonSerializerOptions FileJson = new(JsonSerializerDefaults.Web)
    {
        ReadCommentHandling = JsonCommentHandling.Skip
    };

    /// <summary>
    /// Builds the stand-in. Settings (command line <c>--Name=value</c>): Identity:UsersFile, Vision:FiducialsFile,
    /// Vision:MillimetersPerPixelX, Vision:MillimetersPerPixelY, Vision:TileMillimeters; relative files are
    /// taken from the program's folder.
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory
        });
        builder.Services.ConfigureHttpJsonOptions(options =>
            options.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
        var settings = builder.Configuration;

        var identity = new Identity(Read<List<User>>(settings["Identity:UsersFile"] ?? "Data/users.json"));
        var assets = new Assets();
        var appliances = new Appliances(identity, assets, DataPath("Data/Firmware"));
        var vision = new Vision(
            Read<List<Fiducial>>(settings["Vision:FiducialsFile"] ?? "Data/fiducials.json"),
            settings.GetValue("Vision:MillimetersPerPixelX", 0.00205m),
            settings.GetValue("Vision:MillimetersPerPixelY", 0.00190m),
            settings.GetValue("Vision:TileMillimeters", 2.5m));

        var app = builder.Build();
        identity.Map(app.MapGroup("/identity"));
        assets.Map(identity.RequireToken(app.MapGroup("/assets")));
        appliances.Map(app.MapGroup("/appliances"));
        vision.Map(app.MapGroup("/vision"));
        return app;
    }

    internal static string DataPath(string path) => Path.Combine(AppContext.BaseDirectory, path);

    private static T Read<T>(string path) =>
        JsonSerializer.Deserialize<T>(File.ReadAllText(DataPath(path)), FileJson)
        ?? throw new InvalidDataException($"{path} is empty");
}
