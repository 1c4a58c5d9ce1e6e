/*
 * Holds the public and private key units, both built with "pem" beside their names.
 */
using Paprika.Application.Metadata.Units;

namespace Paprika.Application.Metadata.Groups;

public class SecurityMetadataGroup
{
    public BinaryFileMetadataUnit PublicKey { get; } = new("securityPublicKey", "pem");
    public BinaryFileMetadataUnit PrivateKey { get; } = new("securityPrivateKey", "pem");
}
