using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Assets.Core;

public static class Assets
{
    public const char DirectorySeparator = '/';
}
