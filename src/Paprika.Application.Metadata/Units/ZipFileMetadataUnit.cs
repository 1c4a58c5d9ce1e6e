/*
 * A binary unit stored with the zip extension that can unpack its archive into a given folder.
 */
namespace Paprika.Application.Metadata.Units;

using System.IO.Compression;

public class ZipFileMetadataUnit (string fileName) : BinaryFileMetadataUnit(fileName, "zip")
{
    public async Task ExtractTo(string targetLocation)
    {
        ZipFile.ExtractToDirectory(await Internal.Storage.GetAbsolutePath(Path), targetLocation);
    }
}
