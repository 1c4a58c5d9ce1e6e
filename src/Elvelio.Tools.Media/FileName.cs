/*
 * Pairs a base name with a FileType and rebuilds the full file name by joining the name, a dot and
 * the extension looked up from the MIME code.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Media;

public readonly struct FileName
{
    [SetsRequiredMembers]
    public FileName(string name, FileType fileType) => (Name, FileType) = (name, fileType);

    public required string Name { get; init; }
    public required FileType FileType { get; init; }

    public static FileName FromMimeCode(string name, string mimeCode) => new(name, new(mimeCode));
    public static FileName FromExtension(string name, string extension) => new(name, FileType.FromExtension(extension));
    /// <summary>
    /// Path.GetExtension keeps the leading dot, so "report.pdf" gives the name "report" and the
    /// extension ".pdf".
    /// </summary>
    public static FileName Parse(string fileName) => FromExtension(System.IO.Path.GetFileNameWithoutExtension(fileName), System.IO.Path.GetExtension(fileName));

    public static implicit operator string(FileName fileName) => fileName.Name + '.' + fileName.FileType.ToExtension();
}
