/*
 * Starts a transaction that continues the trace from the SDK's current trace header and baggage.
 * It then makes that transaction the scope's transaction, so a later SentrySdk.GetSpan call, as in
 * TracerSpan, finds it.
 */
using Sentry;

namespace Elvelio.Tools.Observability.Tracing;

public class TracerTransaction(string name, string operation)
    : InternalTracerSpan(), ITracerTransaction
{
    protected override ISpan? GetSpan()
    {
        var transactionContext = SentrySdk.ContinueTrace(
            SentrySdk.GetTraceHeader(),
            SentrySdk.GetBaggage(),
            name,
            operation);

        ITransactionTracer transaction = SentrySdk.StartTransaction(transactionContext);

        SentrySdk.ConfigureScope(scope => scope.Transaction = transaction);

        return transaction;
    }
}
