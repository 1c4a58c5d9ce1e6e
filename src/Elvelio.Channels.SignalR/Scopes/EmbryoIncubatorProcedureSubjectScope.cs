/*
 * Builds a scope for one subject inside one procedure, with the resource "procedureId/subjectId"
 * made from the two Guids. GetSegments splits such a string back into them by position.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes.Utilities;
using Elvelio.Tools.Communication.Live;


namespace Elvelio.Channels.SignalR.Scopes;


/// <summary>
/// Scope targeting events for a single subject within a specific embryo incubator procedure.
/// </summary>
public class EmbryoIncubatorProcedureSubjectScope : LiveEventScope
{
    public const string ScopeNamespace = "EMBRYO_INCUBATOR_PROCEDURE_SUBJECT";


    [SetsRequiredMembers]
    public EmbryoIncubatorProcedureSubjectScope(Guid procedureId, Guid subjectId)
        : base(ScopeNamespace, CompositeResource.FromGuidSegments(procedureId, subjectId))
    {
    }


    /// <summary>
    /// Index 0 is the procedure and index 1 is the subject, matching the constructor's order. A
    /// missing segment or non-Guid text throws.
    /// </summary>
    public static void GetSegments(string resource, out Guid procedureId, out Guid subjectId)
    {
        var resourceRef = CompositeResource.Parse(resource);
        procedureId = resourceRef.GetSegmentAsGuid(0);
        subjectId = resourceRef.GetSegmentAsGuid(1);
    }
}
