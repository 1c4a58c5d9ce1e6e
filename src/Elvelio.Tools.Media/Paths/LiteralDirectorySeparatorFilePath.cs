/*
 * Turns a FilePath into text by joining its segments with the given separator; for example,
 * segments "a" and "b" with '/' give "a/b".
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Media.Paths;

public class LiteralDirectorySeparatorFilePath
{
    [SetsRequiredMembers]
    public LiteralDirectorySeparatorFilePath(FilePath basePath, DirectorySeparator directorySeparator)
    {
        BasePath = basePath;
        DirectorySeparator = directorySeparator;
    }

    public required FilePath BasePath { get; init; }
    public required DirectorySeparator DirectorySeparator { get; init; }
    
    public static implicit operator string(LiteralDirectorySeparatorFilePath path) =>
        string.Join(path.DirectorySeparator, path.BasePath);

    /// <summary>
    /// Returning this applies the implicit string conversion above.
    /// </summary>
    public override string ToString() => this;
}
