/*
 * Holds a MIME code and converts it to and from a file extension through the HeyRed.Mime lookup;
 * both string conversions carry the MIME code, never an extension.
 */
using System.Diagnostics.CodeAnalysis;
using Mime = HeyRed.Mime.MimeTypesMap;

namespace Elvelio.Tools.Media;

public readonly struct FileType
{
    [SetsRequiredMembers]
    public FileType(string mimeCode) => MimeCode = mimeCode;

    public required string MimeCode { get; init; }

    public string ToExtension() => Mime.GetExtension(MimeCode);
    public static FileType FromExtension(string extension) => new(Mime.GetMimeType(extension));
    /// <summary>
    /// Only the path's extension, dot included, reaches the lookup.
    /// </summary>
    public static FileType FromPath(string path) => FromExtension(System.IO.Path.GetExtension(path));

    public static implicit operator string(FileType fileType) => fileType.MimeCode;
    public static implicit operator FileType(string mimeCode) => new() { MimeCode = mimeCode };
}
