/*
 * Builds each span or transaction and calls Start before returning it, so callers only need to
 * finish or dispose what they get.
 */
namespace Elvelio.Tools.Observability.Tracing;

public class Tracer : ITracer
{
    public ITracerSpan GetSpan(string name, string operation, ITracerSpan? parent = null)
    {
        var tracerSpan = new TracerSpan(name, operation, parent?.Span);
        tracerSpan.Start();
        return tracerSpan;
    }

    public ITracerTransaction GetTransaction(string name, string operation)
    {
        var tracerTransaction = new TracerTransaction(name, operation);
        tracerTransaction.Start();
        return tracerTransaction;
    }
}
