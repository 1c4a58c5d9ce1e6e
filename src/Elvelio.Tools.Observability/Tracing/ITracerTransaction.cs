/*
 * Makes a tracer transaction a kind of tracer span without adding members.
 */
namespace Elvelio.Tools.Observability.Tracing;

public interface ITracerTransaction : ITracerSpan
{
}
