/*
 * Wraps a single path separator character, with implicit conversions to and from char so either
 * form can be passed where the other is expected.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Media.Paths;

public readonly struct DirectorySeparator
{
    [SetsRequiredMembers]
    public DirectorySeparator(char separator)
    {
        Separator = separator;
    }

    public required char Separator { get; init; }

    #region Casts

    public static implicit operator char(DirectorySeparator directorySeparator) => directorySeparator.Separator;
    public static implicit operator DirectorySeparator(char separator) => new(separator);
        
    #endregion
}
