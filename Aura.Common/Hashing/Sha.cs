/*
 * Hashes bytes or ASCII-encoded strings with SHA-256 or SHA-512 and returns the digest as
 * uppercase hex without dashes, or as Base64, which only SHA-256 offers.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Aura.Common.Hashing;

public static class Sha
{
    public static string SHA256(byte[] data, bool asHex = true)
    {
        using var sha256 = System.Security.Cryptography.SHA256.Create();
    
        var hashValue = sha256.ComputeHash(data);

        // A 32-byte digest gives 64 hex characters or 44 Base64 characters.
        return asHex ? BitConverter.ToString(hashValue).Replace("-", "") : Convert.ToBase64String(hashValue);
    }

    public static string SHA256(string data, bool asHex = true)
    {
        return SHA256(Encoding.ASCII.GetBytes(data), asHex);
    }

    public static string SHA512(byte[] data)
    {
        using var sha512 = System.Security.Cryptography.SHA512.Create();
        return BitConverter.ToString(sha512.ComputeHash(data)).Replace("-", "");
    }

    public static string SHA512(string data)
    {
        return SHA512(Encoding.ASCII.GetBytes(data));
    }
}
