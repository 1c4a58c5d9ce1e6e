/*
 * Entry points for fluent transfers. For example, Storage.Copy(path).From(source).To(target)
 * copies a file, and Move works the same way.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Utilities;

namespace Elvelio.Tools.Storage;

public static class Storage
{
    public static CopySource Copy(FilePath path)
    {
        return new CopySource(path);
    }

    public static MoveSource Move(FilePath path)
    {
        return new MoveSource(path);
    }
}
