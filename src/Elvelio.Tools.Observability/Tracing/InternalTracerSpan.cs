/*
 * Start asks the subclass's GetSpan for a Sentry span and stores it. Finish closes that span once
 * and clears it, and Dispose calls Finish, so a using block ends the span. A null Span means the
 * span is not started or already finished. StartChild then throws, while Set does nothing.
 */
using Sentry;

namespace Elvelio.Tools.Observability.Tracing;

public abstract class InternalTracerSpan(ISpan? span = null) : ITracerSpan
{
    protected abstract ISpan? GetSpan();

    public ISpan? Span { get; private set; } = span;

    public void Dispose()
    {
        GC.SuppressFinalize(this);
        Finish();
    }

    public void Start()
    {
        if (Span is not null)
        {
            throw new InvalidOperationException("This span is already started");
        }

        Span = GetSpan();
    }

    public void Finish()
    {
        // The IsFinished check skips spans that were already finished elsewhere. Clearing Span
        // afterwards lets Start run again and fetch a new span.
        if (Span?.IsFinished == false)
        {
            Span.Finish();
        }

        Span = null;
    }

    public ITracerSpan StartChild(string operation)
    {
        if (Span is null)
        {
            throw new InvalidOperationException("This span can only start a child if it is already started");
        }

        return new TracerSpan(Span.StartChild(operation), Span);
    }

    public ITracerSpan Set(string key, object value)
    {
        Span?.SetExtra(key, value);
        return this;
    }
}
