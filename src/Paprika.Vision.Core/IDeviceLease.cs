namespace Paprika.Vision.Core;

/// <summary>
/// Local device lease — a shared stamp on disk that other programs can read, marking this machine's camera as
/// borrowed. <see cref="IsActive"/>: the stamp's fresh; <see cref="Return"/>: release it; <see cref="Take"/>: latch it.
/// <see cref="BorrowedAt"/>: when it was stamped, for a caller that wants to expire it.
/// </summary>
public interface IDeviceLease
{
    /// <summary>True while the locally-borrowed stamp is fresh.</summary>
    bool IsActive
    {
        // Freshness can lapse without Return, so read this each time instead of caching it.
        get;
    }

    /// <summary>When the locally-borrowed stamp was taken, or null when there is none.</summary>
    public DateTime? BorrowedAt
    {
        // Compare against the current time to decide when to expire the stamp.
        get;
    }

    /// <summary>Borrow locally.</summary>
    void Take();

    /// <summary>Release locally.</summary>
    void Return();
}
