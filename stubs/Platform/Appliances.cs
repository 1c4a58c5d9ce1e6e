// Stand-in for the maker's Appliances API (AppliancesApiAdapter and AppliancesIntegrationApiAdapter in src/Elvelio.Appliances.API):
// appliances, slot groups, slots and parameters kept in memory for the server's life, visible to the signed-in
// user's customer; firmware records seeded at start with their packages (zips of Data/Firmware) in Assets;
// applianceIntegration answers an appliance that proves itself with a JWT signed by its private key.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Platform;

public enum ApplianceModelType
{
    BelravikV1,
    LineV1
}

public enum ApplianceSlotGroupLayout
{
    BelravikGps,
    BelravikAbs5,
    BelravikPolar5
}

public record Firmware(Guid Id, Guid AssetId, ApplianceModelType ApplianceModelType, string Description, string Version,
    DateTime CreatedAt, DateTime UpdatedAt);

public record Appliance(Guid Id, Guid CustomerId, ApplianceModelType Model, string Label, ApplianceSlotGroupLayout Layout,
    Guid? FirmwareId, DateTime CreatedAt, DateTime UpdatedAt)
{
    [JsonIgnore]
    public byte[] PublicKey { get; init; } = [];
}

public record ApplianceSlotGroup(Guid Id, Guid ApplianceId, int Index, string Label, int? SlotCount, DateTime CreatedAt,
    DateTime UpdatedAt);

public record ApplianceSlot(Guid Id, Guid ApplianceId, Guid SlotGroupId, int Index, Guid? SubjectId, DateTime CreatedAt,
    DateTime UpdatedAt);

/// <summary>The parameters of an appliance; <see cref="Id"/> is the appliance's id, <see cref="Type"/> the discriminator.</summary>
public record ApplianceParameters(ApplianceModelType Type, Guid Id, decimal Temperature, decimal OxygenPercentage,
    decimal CarbonDioxidePercentage, DateTime CreatedAt, DateTime UpdatedAt);

internal record CreateApplianceRequest(string? Label, Guid? FirmwareId, byte[]? PublicKey, ApplianceModelType Model,
    ApplianceSlotGroupLayout? Layout);

internal record UpdateApplianceLayoutRequest(ApplianceSlotGroupLayout Layout);

internal record CreateApplianceSlotGroupRequest(Guid ApplianceId, int Index, string? Label);

internal record CreateApplianceSlotRequest(Guid? SubjectId, Guid SlotGroupId, int Index);

internal record SaveApplianceParametersRequest(Guid Id, decimal Temperature, decimal OxygenPercentage,
    decimal CarbonDioxidePercentage);

public class Appliances
{
    private static readonly Dictionary<ApplianceModelType, string> ModelRoutes = new()
    {
        [ApplianceModelType.BelravikV1] = "Belravik/Belravik-v1",
        [ApplianceModelType.LineV1] = "Belravik/Line-v1"
    };

    private static readonly (string Version, DateTime CreatedAt)[] FirmwareVersions =
    [
        ("1.0.0", new DateTime(2026, 1, 12, 9, 0, 0, DateTimeKind.Utc)),
        ("1.1.0", new DateTime(2026, 4, 20, 9, 0, 0, DateTimeKind.Utc))
    ];

    private readonly Identity identity;
    private readonly Lock gate = new();
    private readonly List<Firmware> firmwares = [];
    private readonly ConcurrentDictionary<Guid, Appliance> appliances = new();
    private readonly ConcurrentDictionary<Guid, ApplianceSlotGroup> slotGroups = new();
    private readonly ConcurrentDictionary<Guid, ApplianceSlot> slots = new();
    private readonly ConcurrentDictionary<Guid, ApplianceParameters> parameters = new();

    public Appliances(Identity identity, Assets assets, string firmwareFolder)
    {
        this.identity = identity;
        foreach (var model in Enum.GetValues<ApplianceModelType>())
        {
            foreach (var (version, createdAt) in FirmwareVersions)
            {
                var package = assets.Add("firmwares", $"paprika-firmware-{model}-{version}.zip",
                    BuildPackage(firmwareFolder, $"{model} {version}"));
                firmwares.Add(new Firmware(Guid.NewGuid(), package.Id, model, $"Paprika firmware {version} for {model}",
                    version, createdAt, createdAt));
            }
        }
    }

    public void Map(RouteGroupBuilder group)
    {
        group.MapGet("applianceIntegration", (HttpRequest request) =>
            IdentifiedAppliance(request.Headers.From.ToString()) is { } appliance
                ? Results.Ok(new { ApplianceId = appliance.Id, appliance.CustomerId, appliance.Model, appliance.Label })
                : Results.Unauthorized());

        var user = identity.RequireToken(group.MapGroup(""));

        user.MapGet("firmwares", (Guid? id, ApplianceModelType? model, string? version) =>
            firmwares.Where(firmware => (id is null || firmware.Id == id) &&
                                        (model is null || firmware.ApplianceModelType == model) &&
                                        (version is null || firmware.Version == version)));

        user.MapGet("appliances", (HttpContext http) =>
            appliances.Values.Where(appliance => appliance.CustomerId == CustomerOf(http)));
        user.MapGet("appliances/{id:guid}", (Guid id, HttpContext http) =>
            Visible(id, http) is { } appliance ? Results.Ok(appliance) : Results.NotFound());
        user.MapPost("appliances", CreateAppliance);
        user.MapPatch("appliances/{id:guid}/layout", (Guid id, UpdateApplianceLayoutRequest request, HttpContext http) =>
        {
            if (Visible(id, http) is not { } appliance)
            {
                return Results.NotFound();
            }

            appliances[id] = appliance = appliance with { Layout = request.Layout, UpdatedAt = DateTime.UtcNow };
            return Results.Ok(appliance);
        });

        user.MapGet("applianceSlotGroups", (HttpContext http) =>
            slotGroups.Values.Where(slotGroup => Visible(slotGroup.ApplianceId, http) is not null));
        user.MapGet("applianceSlotGroups/{id:guid}", (Guid id, HttpContext http) =>
            slotGroups.TryGetValue(id, out var slotGroup) && Visible(slotGroup.ApplianceId, http) is not null
                ? Results.Ok(slotGroup)
                : Results.NotFound());
        user.MapPost("applianceSlotGroups", CreateSlotGroup);

        user.MapGet("applianceSlots", (HttpContext http) =>
            slots.Values.Where(slot => Visible(slot.ApplianceId, http) is not null));
        user.MapGet("applianceSlots/{id:guid}", (Guid id, HttpContext http) =>
            slots.TryGetValue(id, out var slot) && Visible(slot.ApplianceId, http) is not null
                ? Results.Ok(slot)
                : Results.NotFound());
        user.MapPost("applianceSlots", CreateSlot);

        foreach (var (model, route) in ModelRoutes)
        {
            user.MapGet($"{route}/parameters", (HttpContext http) =>
                parameters.Values.Where(saved => saved.Type == model && Visible(saved.Id, http) is not null));
            user.MapPost($"{route}/parameters", (SaveApplianceParametersRequest request, HttpContext http) =>
                SaveParameters(model, request, http));
        }
    }

    private IResult CreateAppliance(CreateApplianceRequest request, HttpContext http)
    {
        if (string.IsNullOrWhiteSpace(request.Label) || request.PublicKey is not { Length: > 0 } ||
            (request.FirmwareId is { } firmwareId && firmwares.All(firmware => firmware.Id != firmwareId)))
        {
            return Results.BadRequest();
        }

        var now = DateTime.UtcNow;
        var appliance = new Appliance(Guid.NewGuid(), CustomerOf(http), request.Model, request.Label,
            request.Layout ?? ApplianceSlotGroupLayout.BelravikGps, request.FirmwareId, now, now)
        {
            PublicKey = request.PublicKey
        };
        appliances[appliance.Id] = appliance;
        return Results.Ok(appliance);
    }

    private IResult CreateSlotGroup(CreateApplianceSlotGroupRequest request, HttpContext http)
    {
        if (Visible(request.ApplianceId, http) is null)
        {
            return Results.NotFound();
        }

        lock (gate)
        {
            if (slotGroups.Values.Any(slotGroup => slotGroup.ApplianceId == request.ApplianceId && slotGroup.Index == request.Index))
            {
                return Results.Conflict();
            }

            var now = DateTime.UtcNow;
            var created = new ApplianceSlotGroup(Guid.NewGuid(), request.ApplianceId, request.Index,
                request.Label ?? $"SG #{request.Index}", null, now, now);
            slotGroups[created.Id] = created;
            return Results.Ok(created);
        }
    }

    private IResult CreateSlot(CreateApplianceSlotRequest request, HttpContext http)
    {
        lock (gate)
        {
            if (!slotGroups.TryGetValue(request.SlotGroupId, out var slotGroup) || Visible(slotGroup.ApplianceId, http) is null)
            {
                return Results.NotFound();
            }

            var groupSlots = slots.Values.Count(slot => slot.SlotGroupId == slotGroup.Id);
            if (groupSlots >= 10 || slots.Values.Any(slot => slot.SlotGroupId == slotGroup.Id && slot.Index == request.Index))
            {
                return Results.Conflict();
            }

            var now = DateTime.UtcNow;
            var created = new ApplianceSlot(Guid.NewGuid(), slotGroup.ApplianceId, slotGroup.Id, request.Index,
                request.SubjectId, now, now);
            slots[created.Id] = created;
            slotGroups[slotGroup.Id] = slotGroup with { SlotCount = groupSlots + 1, UpdatedAt = now };
            return Results.Ok(created);
        }
    }

    private IResult SaveParameters(ApplianceModelType model, SaveApplianceParametersRequest request, HttpContext http)
    {
        if (Visible(request.Id, http) is not { } appliance)
        {
            return Results.NotFound();
        }

        if (appliance.Model != model)
        {
            return Results.BadRequest();
        }

        var now = DateTime.UtcNow;
        var saved = new ApplianceParameters(model, appliance.Id, request.Temperature, request.OxygenPercentage,
            request.CarbonDioxidePercentage, parameters.GetValueOrDefault(appliance.Id)?.CreatedAt ?? now, now);
        parameters[appliance.Id] = saved;
        return Results.Ok(saved);
    }

    private Guid CustomerOf(HttpContext http) => identity.UserOf(http.Request)!.CustomerId;

    private Appliance? Visible(Guid applianceId, HttpContext http) =>
        appliances.TryGetValue(applianceId, out var appliance) && appliance.CustomerId == CustomerOf(http) ? appliance : null;

    /// <summary>The appliance named by the JWT's sub claim, when the JWT is RS512-signed with its key and not expired.</summary>
    private Appliance? IdentifiedAppliance(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3)
        {
            return null;
        }

        try
        {
            using var header = JsonDocument.Parse(Base64Url.DecodeFromChars(parts[0]));
            using var payload = JsonDocument.Parse(Base64Url.DecodeFromChars(parts[1]));
            var claims = payload.RootElement;
            if (header.RootElement.GetProperty("alg").GetString() != "RS512" ||
                !Guid.TryParse(claims.GetProperty("sub").GetString(), out var applianceId) ||
                !appliances.TryGetValue(applianceId, out var appliance) ||
                DateTimeOffset.FromUnixTimeSeconds(claims.GetProperty("exp").GetInt64()) < DateTimeOffset.UtcNow)
            {
                return null;
            }

            using var key = RSA.Create();
            key.ImportRSAPublicKey(appliance.PublicKey, out _);
            var signed = Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]);
            var signature = Base64Url.DecodeFromChars(parts[2]);
            return key.VerifyData(signed, signature, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1) ? appliance : null;
        }
        catch (Exception exception) when (exception is FormatException or JsonException or KeyNotFoundException
                                              or InvalidOperationException or CryptographicException)
        {
            return null;
        }
    }

    /// <summary>A zip of the firmware folder's files (Units/*.service) and a VERSION file naming model and version.</summary>
    private static byte[] BuildPackage(string firmwareFolder, string version)
    {
        using var package = new MemoryStream();
        using (var zip = new ZipArchive(package, ZipArchiveMode.Create))
        {
            foreach (var file in Directory.EnumerateFiles(firmwareFolder, "*", SearchOption.AllDirectories).Order())
            {
                zip.CreateEntryFromFile(file, Path.GetRelativePath(firmwareFolder, file).Replace('\\', '/'));
            }

            using var writer = new StreamWriter(zip.CreateEntry("VERSION").Open());
            writer.WriteLine(version);
        }

        return package.ToArray();
    }
}
