/*
 * Builds a per-application folder path by appending an assembly name to a base folder, in the
 * operating system's path form.
 */
using System.Reflection;

using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage.Local;

internal static class PathUtilities
{
    public static string AddApplicationName(this string path)
    {
        // Falls back to the executing assembly when there is no entry assembly.
        var applicationName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();

        return (string)new OperatingSystemBasedFilePath(new FilePath(path, applicationName.Name));
    }

    public static string AddApplicationName(this Environment.SpecialFolder folder) => Environment.GetFolderPath(folder).AddApplicationName();
}
