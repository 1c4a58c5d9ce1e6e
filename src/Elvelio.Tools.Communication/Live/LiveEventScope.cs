using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Communication.Live;

/// <summary>
///     An event scope, describing a namespace and a resource within that namespace.
/// </summary>
public class LiveEventScope : ILiveEventScope
{
    /// <summary>
    ///     Creates an event scope with a namespace and a resource.
    /// </summary>
    /// <param name="namespace">The namespace of the scope.</param>
    /// <param name="resource">The resource of the scope within the namespace.</param>
    [SetsRequiredMembers]
    public LiveEventScope(string @namespace, string resource)
    {
        // Values are stored as given. Nothing here checks for null or empty strings, so such
        // scopes serialize and round-trip unchanged.
        Namespace = @namespace;
        Resource = resource;
    }

    /// <summary>
    ///     The namespace of the event scope.
    /// </summary>
    public required string Namespace { get; init; }
    /// <summary>
    ///     The resource of the event scope within the namespace.
    /// </summary>
    public required string Resource { get; init; }

    /// <inheritdoc />
    public ISerialization GetSerialization()
    {
        // Unlike LiveEvent, the scope serialization holds its two strings directly rather than
        // nested byte arrays.
        return new LiveEventScopeSerialization
               {
                   Namespace = Namespace,
                   Resource = Resource
               };
    }
}

/// <summary>
///     Serialization class for a <see cref="LiveEventScope" />.
/// </summary>
public class LiveEventScopeSerialization : ISerialization<LiveEventScope>
{
    /// <summary>
    ///     The namespace of the event scope.
    /// </summary>
    public required string Namespace { get; init; }
    /// <summary>
    ///     The resource of the event scope within the namespace.
    /// </summary>
    public required string Resource { get; init; }

    /// <inheritdoc />
    public ISerializableData Deserialize()
    {
        // Deserialization always rebuilds a concrete LiveEventScope through the constructor.
        return new LiveEventScope(Namespace, Resource);
    }
}

/// <summary>
///     Interface for a live event scope.
/// </summary>
public interface ILiveEventScope : ISerializableData
{
    /// <summary>
    ///     The namespace of the event scope.
    /// </summary>
    string Namespace { get; }

    /// <summary>
    ///     The resource of the event scope within the namespace.
    /// </summary>
    string Resource { get; }
}
