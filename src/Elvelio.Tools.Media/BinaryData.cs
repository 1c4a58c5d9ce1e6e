/*
 * Wraps a byte array that converts implicitly to and from byte[] and to ReadOnlyMemory<byte>.
 */
namespace Elvelio.Tools.Media;

public readonly struct BinaryData
{
    public required byte[] Bytes { get; init; }
    public int Length => Bytes.Length;

    public static implicit operator byte[](BinaryData binaryData) => binaryData.Bytes;
    public static implicit operator BinaryData(byte[] bytes) => new() { Bytes = bytes };
    /// <summary>
    /// The memory covers the entire array, from offset 0 through Length.
    /// </summary>
    public static implicit operator ReadOnlyMemory<byte>(BinaryData binaryData) => binaryData.Bytes.AsMemory(0, binaryData.Length);
}
