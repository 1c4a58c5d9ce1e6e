/*
 * Models a path as an ordered list of string segments with no separator stored. Constructors and
 * the / operator build a new path by concatenating segments, and FilePath arguments are flattened
 * rather than nested. Equality, the == operator and the hash code all compare segment sequences in
 * order, so two separately built paths with the same segments are equal.
 */
using System.Collections;
using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Media.Paths;

public class FilePath(IEnumerable<string> segments)
    : SelfSerializableData,
        IEquatable<FilePath>,
        IEnumerable<string>
{
    /// <summary>
    /// ToList copies the incoming sequence, so Add changes only this path's list and not the
    /// caller's collection.
    /// </summary>
    private readonly List<string> segments = segments.ToList();

    public FilePath() : this(new List<string>())
    {
    }

    public FilePath(params string[] segments) : this((IEnumerable<string>)segments)
    {
        
    }

    public FilePath(IEnumerable<FilePath> filePaths) : this(filePaths.SelectMany(filePath => filePath))
    {
        
    }

    public FilePath(params FilePath[] filePaths) : this((IEnumerable<FilePath>)filePaths)
    {
        
    }

    public IEnumerator<string> GetEnumerator() => segments.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public bool Equals(FilePath? other)
    {
        if (other == null)
        {
            return false;
        }

        return ReferenceEquals(this, other) || segments.SequenceEqual(other.segments);
    }

    /// <summary>
    /// The whole string becomes one segment and is not split, so "a/b" stays a single segment.
    /// </summary>
    public static implicit operator FilePath(string segment) => new(segment);

    public static FilePath operator /(FilePath a, FilePath b) => new(a.segments.Concat(b.segments));

    #region Casts

    public static implicit operator FilePath(FileName fileName) => new((string)fileName);
    
    /// <summary>
    /// Last throws on a path with no segments, so an empty path cannot be converted to a FileType.
    /// </summary>
    public static implicit operator FileType(FilePath path) => FileType.FromPath(path.Last());
    
    #endregion

    public void Add(string segment) => segments.Add(segment);
    
    #region Equatable Members
    
    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // The exact type check makes a derived instance unequal to a plain FilePath even when
        // their segments match.
        return obj.GetType() == GetType() && Equals((FilePath)obj);
    }
    
    /// <summary>
    /// The fold depends on order, so the hash agrees with the order-sensitive SequenceEqual in
    /// Equals.
    /// </summary>
    public override int GetHashCode() => segments.Aggregate(0, (hash, segment) => HashCode.Combine(hash, segment));

    public static bool operator ==(FilePath? left, FilePath? right) => Equals(left, right);

    public static bool operator !=(FilePath? left, FilePath? right) => !Equals(left, right);
    
    #endregion
}
