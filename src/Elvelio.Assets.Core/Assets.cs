/*
 * Holds the '/' separator that asset paths use when rendered as strings.
 */
namespace Elvelio.Assets.Core;

public static class Assets
{
    public const char DirectorySeparator = '/';
}
