/*
 * Builds the one scope that has no resource, pairing the "GLOBAL" namespace with an empty resource
 * string.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


public class GlobalScope : LiveEventScope
{
    public const string ScopeNamespace = "GLOBAL";


    [SetsRequiredMembers]
    public GlobalScope() : base(ScopeNamespace, string.Empty)
    {
    }
}
