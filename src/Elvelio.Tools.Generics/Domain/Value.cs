namespace Elvelio.Tools.Generics.Domain;

/// <summary>
/// A value object: two values are equal when their equality components are.
/// </summary>
public abstract class Value : IValue
{
    public abstract IEnumerable<object> GetEqualityComponents();

    public override bool Equals(object? obj)
    {
        // Equal only for the same runtime type and the same components in the same order.
        return obj is Value other && other.GetType() == GetType() &&
               GetEqualityComponents().SequenceEqual(other.GetEqualityComponents());
    }

    /// <summary>
    /// Combines components in order, so values equal under Equals get the same hash.
    /// </summary>
    public override int GetHashCode() =>
        GetEqualityComponents().Aggregate(0, (hash, component) => HashCode.Combine(hash, component));
}
