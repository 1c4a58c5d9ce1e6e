/*
 * Named authentication scope with value equality on Name, used as the key for cached
 * authentications.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationScope : IAuthenticationScope
{
    /// <summary>
    /// Shared scope with an empty name, returned when no optional factory yields a scope.
    /// </summary>
    public static IAuthenticationScope Empty = new AuthenticationScope(string.Empty);

    public AuthenticationScope(string name)
    {
        Name = name;
    }

    public string Name { get; }

    #region Equals

    /// <summary>
    /// Delegates to the object overload, so an IAuthenticationScope of another runtime type never
    /// equals this one, even when the Name matches.
    /// </summary>
    public bool Equals(IAuthenticationScope? other)
    {
        return Equals((object?)other);
    }

    protected bool Equals(AuthenticationScope other)
    {
        return Name == other.Name;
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

        // The exact runtime type must match, so a subclass instance with the same Name is not
        // equal.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((AuthenticationScope)obj);
    }

    /// <summary>
    /// Consistent with Equals, because both use only Name.
    /// </summary>
    public override int GetHashCode()
    {
        return Name.GetHashCode();
    }

    public static bool operator ==(AuthenticationScope? left, AuthenticationScope? right)
    {
        // The static object.Equals handles null on either side before calling the override.
        return Equals(left, right);
    }

    public static bool operator !=(AuthenticationScope? left, AuthenticationScope? right)
    {
        return !Equals(left, right);
    }

    #endregion
}
