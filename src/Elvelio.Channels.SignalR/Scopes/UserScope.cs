/*
 * Builds a per-user scope whose resource puts the customer Guid before the user Guid, joined by
 * "/". GetSegments parses them back in that order.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes.Utilities;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


public class UserScope : LiveEventScope
{
    public const string ScopeNamespace = "USER";


    [SetsRequiredMembers]
    public UserScope(Guid customerId, Guid userId) : base(ScopeNamespace, CompositeResource.FromGuidSegments(customerId, userId))
    {
    }


    /// <summary>
    /// Throws if a segment is missing or is not valid Guid text.
    /// </summary>
    public static void GetSegments(string resource, out Guid customerId, out Guid userId)
    {
        var resourceRef = CompositeResource.Parse(resource);
        customerId = resourceRef.GetSegmentAsGuid(0);
        userId = resourceRef.GetSegmentAsGuid(1);
    }
}
