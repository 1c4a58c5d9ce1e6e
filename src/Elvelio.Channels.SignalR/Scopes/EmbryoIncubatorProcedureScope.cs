using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


/// <summary>
/// Scope targeting events belonging to a single embryo incubator procedure.
/// </summary>
public class EmbryoIncubatorProcedureScope : LiveEventScope
{
    public const string ScopeNamespace = "EMBRYO_INCUBATOR_PROCEDURE";


    /// <summary>
    /// Resource is the procedure Guid alone. The subject scope adds a second segment after it.
    /// </summary>
    [SetsRequiredMembers]
    public EmbryoIncubatorProcedureScope(Guid procedureId) : base(ScopeNamespace, procedureId.ToString())
    {
    }
}
