/*
 * Builds a live-event scope for one appliance by pairing the "APPLIANCE" namespace with the
 * appliance Guid's string form.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


public class ApplianceScope : LiveEventScope
{
    public const string ScopeNamespace = "APPLIANCE";


    [SetsRequiredMembers]
    public ApplianceScope(Guid applianceId) : base(ScopeNamespace, applianceId.ToString())
    {
    }
}
