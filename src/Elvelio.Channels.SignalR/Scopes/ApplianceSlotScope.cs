/*
 * Builds a scope for one slot, whose resource lists the appliance, slot group and slot Guids in
 * that order, joined by "/". GetSegments reads them back by position, so the constructor and
 * GetSegments must keep the same order.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes.Utilities;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


/// <summary>
/// Scope targeting events for a single individual tray slot on a specific appliance.
/// </summary>
public class ApplianceSlotScope : LiveEventScope
{
    public const string ScopeNamespace = "APPLIANCE_SLOT";


    [SetsRequiredMembers]
    public ApplianceSlotScope(Guid applianceId, Guid slotGroupId, Guid slotId)
        : base(ScopeNamespace, CompositeResource.FromGuidSegments(applianceId, slotGroupId, slotId))
    {
    }


    /// <summary>
    /// Throws an exception if the resource has fewer than three segments or a segment is not valid
    /// Guid text.
    /// </summary>
    public static void GetSegments(string resource, out Guid applianceId, out Guid slotGroupId, out Guid slotId)
    {
        var resourceRef = CompositeResource.Parse(resource);
        applianceId = resourceRef.GetSegmentAsGuid(0);
        slotGroupId = resourceRef.GetSegmentAsGuid(1);
        slotId = resourceRef.GetSegmentAsGuid(2);
    }
}
