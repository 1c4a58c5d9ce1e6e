/*
 * Builds a live-event scope for one customer from the "CUSTOMER" namespace and the customer Guid's
 * string form.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


public class CustomerScope : LiveEventScope
{
    public const string ScopeNamespace = "CUSTOMER";


    [SetsRequiredMembers]
    public CustomerScope(Guid customerId) : base(ScopeNamespace, customerId.ToString())
    {
    }
}
