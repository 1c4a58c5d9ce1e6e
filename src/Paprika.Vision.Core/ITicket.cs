namespace Paprika.Vision.Core;

/// <summary>
/// A handle to a piece of async work; the work runs while the ticket's live. To stop it you can <see cref="Cancel"/>.
/// </summary>
public interface ITicket
{
    /// <summary>Unique per ticket.</summary>
    Guid Id
    {
        // A Guid, so tickets created independently need no shared counter to stay distinct.
        get;
    }

    /// <summary>
    /// Ends the ticket's work.
    /// </summary>
    void Cancel();
}
