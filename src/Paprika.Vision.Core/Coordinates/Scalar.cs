/*
 * Scalar wraps a decimal so it has value semantics: equality, hashing and ordering all go through
 * Value, and implicit conversions let it stand in for a decimal and back. The comparison operators
 * go through Comparer<Scalar>.Default, which reaches CompareTo, and == and != go through
 * object.Equals, which reaches the Equals overrides.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Coordinates;

public class Scalar : IEquatable<Scalar>, IComparable<Scalar>
{
    public Scalar()
    {
    }

    [SetsRequiredMembers]
    public Scalar(decimal value)
    {
        Value = value;
    }

    public required decimal Value
    {
        get; init;
    }

    public int CompareTo(Scalar? other)
    {
        // A null other sorts below any instance, so CompareTo returns 1 for it.
        if (ReferenceEquals(this, other))
        {
            return 0;
        }
        if (other is null)
        {
            return 1;
        }
        return Value.CompareTo(other.Value);
    }

    public bool Equals(Scalar? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        return Value == other.Value;
    }

    /// <summary>
    /// Needs a non-null scalar; reading Value on null throws NullReferenceException.
    /// </summary>
    public static implicit operator decimal(Scalar scalar)
    {
        return scalar.Value;
    }
    public static implicit operator Scalar(decimal value)
    {
        return new Scalar(value);
    }
    /// <summary>
    /// Returns a plain decimal, which the implicit operator can turn back into a new Scalar.
    /// </summary>
    public static decimal operator +(Scalar left, Scalar right)
    {
        return left.Value + right.Value;
    }
    public static decimal operator -(Scalar left, Scalar right)
    {
        return left.Value - right.Value;
    }
    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        // The exact-type check means a subclass instance never equals a base Scalar, even when
        // both hold the same value.
        return obj.GetType() == GetType() && Equals((Scalar) obj);
    }
    public override int GetHashCode()
    {
        return Value.GetHashCode();
    }
    public static bool operator ==(Scalar left, Scalar right)
    {
        // Static object.Equals makes two nulls equal and a null never equal to an instance.
        return Equals(left, right);
    }

    public static bool operator !=(Scalar left, Scalar right)
    {
        return !Equals(left, right);
    }

    public static bool operator <(Scalar left, Scalar right)
    {
        // The default comparer puts null below any instance and treats two nulls as equal.
        return Comparer<Scalar>.Default.Compare(left, right) < 0;
    }

    public static bool operator >(Scalar left, Scalar right)
    {
        return Comparer<Scalar>.Default.Compare(left, right) > 0;
    }

    public static bool operator <=(Scalar left, Scalar right)
    {
        return Comparer<Scalar>.Default.Compare(left, right) <= 0;
    }

    public static bool operator >=(Scalar left, Scalar right)
    {
        return Comparer<Scalar>.Default.Compare(left, right) >= 0;
    }
}
