/*
 * Holds a machine position as three required decimals, which can be set through the constructor or
 * through an object initializer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Vision.Core.Requests;

/// <summary>
/// A machine position in millimeters.
/// </summary>
public class PointRequest
{
    /// <summary>
    /// Without this attribute, callers of the constructor would still have to set X, Y and Z in an
    /// initializer.
    /// </summary>
    [SetsRequiredMembers]
    public PointRequest(decimal x, decimal y, decimal z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public required decimal X
    {
        get; init;
    }

    public required decimal Y
    {
        get; init;
    }

    public required decimal Z
    {
        get; init;
    }
}
