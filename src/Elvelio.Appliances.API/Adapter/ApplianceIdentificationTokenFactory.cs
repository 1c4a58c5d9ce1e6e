/*
 * Builds a signed JWT that identifies an appliance. The appliance id becomes the sub claim, the
 * token is signed with RS512 using an RSA private key given as raw bytes, and it is valid for one
 * hour from issue.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace Elvelio.Appliances.API.Adapter;

internal class ApplianceIdentificationTokenFactory
{
    public static string Build(string applianceId, byte[] privateKeyContent)
    {
        var privateKey = RSA.Create();
        
        // The bytes must be a DER-encoded PKCS#1 RSAPrivateKey, or the import throws. The count of
        // bytes read is discarded.
        privateKey.ImportRSAPrivateKey(privateKeyContent, out _);

        var tokenHandler = new JwtSecurityTokenHandler();

        var key = new RsaSecurityKey(privateKey);
        var sub = new Claim("sub", applianceId);

        // IssuedAt and Expires each read the clock separately, so the lifetime is one hour plus
        // the tiny gap between the two reads.
        var tokenDescriptor = new SecurityTokenDescriptor
        {
            IssuedAt = DateTime.UtcNow,
            Expires = DateTime.UtcNow.AddHours(1),
            Subject = new ClaimsIdentity(new List<Claim>() { sub }),
            SigningCredentials = new SigningCredentials(key, "RS512")
        };
        return tokenHandler.CreateEncodedJwt(tokenDescriptor);
    }
}
