/*
 * Carries an appliance's public key as raw bytes, set either through the constructor or through an
 * initializer.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Security;

public class ApplianceSecurity : SelfSerializableData
{
    public ApplianceSecurity()
    {
    }

    [SetsRequiredMembers]
    public ApplianceSecurity(byte[] publicKey)
    {
        this.PublicKey = publicKey;
    }

    public required byte[] PublicKey { get; init; }
}
