/*
 * Packs a request's name, path and bytes into plain values: the name becomes a string, and the
 * path becomes one string joined with the shared '/' separator.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Assets.Core.Parameters;

public class AssetRequest
{
    [SetsRequiredMembers]
    public AssetRequest(FilePath path, FileName name, byte[] file)
    {
        Name = name;
        File = file;
        Path = new LiteralDirectorySeparatorFilePath(path, Assets.DirectorySeparator);
    }

    public required string Name { get; init; } 
    public required string Path { get; init; } 
    public required byte[] File { get; init; }
}
