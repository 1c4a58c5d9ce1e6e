/*
 * Generates a new 2048-bit RSA key pair on each Build call and returns its PKCS#1 public and
 * private exports; the RSA object is disposed afterwards.
 */
using Elvelio.Tools.Generics.Patterns.Building;
using Paprika.Application.Installer.Data;
using System.Security.Cryptography;

namespace Paprika.Application.Installer.Factories;

public class IdentificationKeyPairFactory : IFactory<IdentificationKeyPair>
{
    public IdentificationKeyPair Build()
    {
        using var rsa = RSA.Create(2048);
        var publicKey = rsa.ExportRSAPublicKey();
        var privateKey = rsa.ExportRSAPrivateKey();
        return new IdentificationKeyPair(publicKey, privateKey);
    }
}
