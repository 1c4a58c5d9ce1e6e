/*
 * Joins paths with the platform's separator character.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Media.Paths;

public class OperatingSystemBasedFilePath : LiteralDirectorySeparatorFilePath
{
    [SetsRequiredMembers]
    public OperatingSystemBasedFilePath(FilePath basePath) : base(basePath, Path.DirectorySeparatorChar)
    {
    }

    /// <summary>
    /// Splitting keeps empty pieces, so a leading separator gives an empty first segment.
    /// </summary>
    public static FilePath ToFilePath(string path) => new(path.Split(Path.DirectorySeparatorChar));
}
