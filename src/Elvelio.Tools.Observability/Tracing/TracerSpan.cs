/*
 * Span wrapper that either adopts an existing Sentry span or, when started, creates one from its
 * stored name and operation.
 */
using Sentry;

namespace Elvelio.Tools.Observability.Tracing;

public class TracerSpan : InternalTracerSpan
{
    private readonly string name;
    private readonly string operation;
    private readonly ISpan? parent;

    public TracerSpan(ISpan span, ISpan parent)
        : base(span)
    {
        name = string.Empty;
        operation = span.Operation;
        this.parent = parent;
    }

    public TracerSpan(string name, string operation, ISpan? parent = null)
        : base()
    {
        this.name = name;
        this.operation = operation;
        this.parent = parent;
    }

    /// <summary>
    /// Starts a child of the given parent, or else of the SDK's current span. If neither exists, a
    /// new transaction with this name and operation is started instead.
    /// </summary>
    protected override ISpan? GetSpan() =>
        (parent ?? SentrySdk.GetSpan())?.StartChild(operation) ?? SentrySdk.StartTransaction(name, operation);
}
