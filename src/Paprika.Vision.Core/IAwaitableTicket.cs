using System.Runtime.CompilerServices;

namespace Paprika.Vision.Core;

/// <summary>
/// An <see cref="ITicket"/> whose work eventually yields a result, which you can await.
/// </summary>
public interface IAwaitableTicket<TResult> : ITicket
{
    /// <summary>
    /// Exposing GetAwaiter lets a caller write "await ticket" and get the TResult directly.
    /// </summary>
    TaskAwaiter<TResult> GetAwaiter();
}
