namespace Paprika.Vision.Core;

/// <summary>
/// Something the server releases — a camera giving up the device, a machine turning the board's enable off.
/// A <see cref="Released"/> flag, an idempotent <see cref="Release"/> and its reverse <see cref="Acquire"/>.
/// </summary>
public interface IReleasable
{
    /// <summary>True once released.</summary>
    bool Released
    {
        // Acquire reverts Release, so this can go back to false after Acquire.
        get;
    }

    /// <summary>Release it, idempotent.</summary>
    void Release();

    /// <summary>Revert</summary>
    void Acquire();
}
