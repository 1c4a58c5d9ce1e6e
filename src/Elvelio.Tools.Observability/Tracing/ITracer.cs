/*
 * Contract for getting tracing spans, optionally under a parent span, and top-level transactions.
 */
namespace Elvelio.Tools.Observability.Tracing;

public interface ITracer
{
    ITracerSpan GetSpan(string name, string operation, ITracerSpan? parent = null);

    ITracerTransaction GetTransaction(string name, string operation);
}
