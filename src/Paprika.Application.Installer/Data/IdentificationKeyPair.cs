/*
 * Holds a public and a private key as raw byte arrays. The constructor fills both required
 * properties, so no initializer is needed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Installer.Data;

public class IdentificationKeyPair
{
    [SetsRequiredMembers]
    public IdentificationKeyPair(byte[] publicKey, byte[] privateKey)
    {
        PublicKey = publicKey;
        PrivateKey = privateKey;
    }

    public required byte[] PublicKey { get; init; }
    public required byte[] PrivateKey { get; init; }
}
