namespace Paprika.Vision.Core;

/// <summary>
/// Something the server boots — a camera opening its driver, a controller searching for its machine.
/// A <see cref="Initialized"/> flag and an idempotent <see cref="Initialize"/>.
/// </summary>
public interface IBootable
{
    /// <summary>True once Initialized.</summary>
    bool Initialized
    {
        // Stays true through repeated Initialize calls, since Initialize is idempotent.
        get;
    }

    /// <summary>Boot it, idempotent.</summary>
    void Initialize();
}
