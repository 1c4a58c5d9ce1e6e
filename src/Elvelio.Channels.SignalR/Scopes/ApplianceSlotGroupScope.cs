/*
 * Builds a scope for one slot group on one appliance. Its resource is the two Guids joined by "/".
 * GetSegments splits such a string back into the two Guids by position.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes.Utilities;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


/// <summary>
/// Scope targeting events for a single slot/tray group on a specific appliance.
/// </summary>
public class ApplianceSlotGroupScope : LiveEventScope
{
    public const string ScopeNamespace = "APPLIANCE_SLOT_GROUP";


    [SetsRequiredMembers]
    public ApplianceSlotGroupScope(Guid applianceId, Guid slotGroupId)
        : base(ScopeNamespace, CompositeResource.FromGuidSegments(applianceId, slotGroupId))
    {
    }


    /// <summary>
    /// Throws if the resource has fewer than two segments or a segment is not a valid Guid.
    /// Segments after the second are ignored.
    /// </summary>
    public static void GetSegments(string resource, out Guid applianceId, out Guid slotGroupId)
    {
        var resourceRef = CompositeResource.Parse(resource);
        applianceId = resourceRef.GetSegmentAsGuid(0);
        slotGroupId = resourceRef.GetSegmentAsGuid(1);
    }
}
