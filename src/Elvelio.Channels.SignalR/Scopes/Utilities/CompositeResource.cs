namespace Elvelio.Channels.SignalR.Scopes.Utilities;


/// <summary>
/// Builder/parser for creating composite resource identifiers like "1/2/3" through <see cref="FromGuidSegments"/>,
/// <see cref="FromStringSegments"/>; or parsing them from a string through <see cref="Parse"/>.
/// Individual segments can be read as string or <see cref="Guid"/> through <see cref="GetSegmentAsString"/>
/// and <see cref="GetSegmentAsGuid"/>.
/// </summary>
internal readonly struct CompositeResource
{
    public const string Separator = "/";


    private readonly string[] segments;


    /// <summary>
    /// Stores the array as given, without copying it.
    /// </summary>
    private CompositeResource(params string[] segments)
    {
        this.segments = segments;
    }


    public static CompositeResource FromStringSegments(params string[] segments)
    {
        return new CompositeResource(segments);
    }

    public static CompositeResource FromGuidSegments(params Guid[] segments)
    {
        return new CompositeResource(segments.Select(segment => segment.ToString()).ToArray());
    }


    /// <summary>
    /// Segments must not contain "/". A segment that contains one splits into two, which shifts
    /// every later index. Guid segments never contain it.
    /// </summary>
    public static CompositeResource Parse(string resource)
    {
        return new CompositeResource(resource.Split(Separator));
    }


    public string GetSegmentAsString(int index)
    {
        return segments[index];
    }

    public Guid GetSegmentAsGuid(int index)
    {
        return Guid.Parse(segments[index]);
    }


    /// <summary>
    /// Lets a CompositeResource be passed where a string is expected, as the scope constructors do.
    /// </summary>
    public static implicit operator string(CompositeResource resource)
    {
        return string.Join(Separator, resource.segments);
    }

    public static implicit operator CompositeResource(string resource)
    {
        return Parse(resource);
    }
}
