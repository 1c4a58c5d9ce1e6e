using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


/// <summary>
/// Scope targeting events for a single patient on an embryo incubator.
/// </summary>
public class EmbryoIncubatorPatientScope : LiveEventScope
{
    public const string ScopeNamespace = "EMBRYO_INCUBATOR_PATIENT";


    /// <summary>
    /// Keyed by the patient Guid only; the resource holds no appliance segment.
    /// </summary>
    [SetsRequiredMembers]
    public EmbryoIncubatorPatientScope(Guid patientId) : base(ScopeNamespace, patientId.ToString())
    {
    }
}
