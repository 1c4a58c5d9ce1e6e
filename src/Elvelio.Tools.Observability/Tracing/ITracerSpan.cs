/*
 * Wrapper over an optional Sentry span that adds lifecycle control, child creation and chainable
 * extra data.
 */
using Sentry;

namespace Elvelio.Tools.Observability.Tracing;

public interface ITracerSpan : IDisposable
{
    ISpan? Span { get; }

    void Start();

    void Finish();

    ITracerSpan StartChild(string operation);

    ITracerSpan Set(string key, object value);
}
