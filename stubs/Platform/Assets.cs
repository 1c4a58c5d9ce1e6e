// Stand-in for the maker's Assets API (the AssetsApiAdapter in src/Elvelio.Assets.API): assets kept in memory for the
// server's life; GET assets/{id}, GET assets/{id}/download, POST assets (multipart Path, Name, File),
// DELETE assets/{id}. The server's firmware packages are seeded here at start.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.StaticFiles;

namespace Platform;

public record AssetRecord(Guid Id, string Name, string Type, string Path, DateTime CreatedAt, DateTime UpdatedAt);

public class Assets
{
    private readonly ConcurrentDictionary<Guid, (AssetRecord Record, byte[] Content)> assets = new();

    public AssetRecord Add(string path, string fileName, byte[] content, string? name = null)
    {
        if (!new FileExtensionContentTypeProvider().TryGetContentType(fileName, out var type))
        {
            type = "application/octet-stream";
        }

        var now = DateTime.UtcNow;
        var record = new AssetRecord(Guid.NewGuid(), name ?? System.IO.Path.GetFileNameWithoutExtension(fileName), type,
            path.TrimEnd('/') + "/" + fileName, now, now);
        assets[record.Id] = (record, content);
        return record;
    }

    public void Map(RouteGroupBuilder group)
    {
        group.MapGet("assets/{id:guid}", (Guid id) =>
            assets.TryGetValue(id, out var asset) ? Results.Ok(asset.Record) : Results.NotFound());

        group.MapGet("assets/{id:guid}/download", (Guid id) =>
            assets.TryGetValue(id, out var asset)
                ? Results.File(asset.Content, asset.Record.Type, System.IO.Path.GetFileName(asset.Record.Path))
                : Results.NotFound());

        group.MapPost("assets", async (HttpRequest request) =>
        {
            if (!request.HasFormContentType)
            {
                return Results.BadRequest();
            }

            var form = await request.ReadFormAsync();
            var file = form.Files["File"];
            if (file is null || string.IsNullOrEmpty(form["Path"]))
            {
                return Results.BadRequest();
            }

            using var content = new MemoryStream();
            await file.CopyToAsync(content);
            return Results.Ok(Add(form["Path"]!, file.FileName, content.ToArray(), form["Name"]));
        });

        group.MapDelete("assets/{id:guid}", (Guid id) =>
            assets.TryRemove(id, out var asset) ? Results.Ok(asset.Record) : Results.NotFound());
    }
}
