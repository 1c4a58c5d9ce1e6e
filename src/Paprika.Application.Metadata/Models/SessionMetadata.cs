/*
 * Identifies a session by id and creation time. The parameterless constructor serves object
 * initializers; the other sets both required members.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Metadata.Models;

public class SessionMetadata
{
    public SessionMetadata()
    {
    }

    [SetsRequiredMembers]
    public SessionMetadata(Guid id, DateTime createdAt)
    {
        Id = id;
        CreatedAt = createdAt;
    }
    
    public required Guid Id { get; init; }
    
    public required DateTime CreatedAt { get; init; }
}
