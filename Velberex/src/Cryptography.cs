using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Velberex;

/// <summary>
/// Hashing, and password based symmetric encryption.
/// </summary>
public static class Cryptography
{
    /// <summary>Hashes the UTF-8 bytes of the text and returns the hash as lower-case hex.</summary>
    public static string Hash(string text, HashAlgorithm algorithm)
    {
        using System.Security.Cryptography.HashAlgorithm hasher = Create(algorithm);
        // A null text is hashed the same as an empty string.
        return ToHex(hasher.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
    }

    /// <summary>Hashes the contents of a file and returns the hash as lower-case hex, or null when the file can't be read.</summary>
    public static string? HashFile(FileRef file, HashAlgorithm algorithm)
    {
        // Any failure, including an algorithm that Create does not support, gives null instead of
        // an exception.
        try
        {
            using System.Security.Cryptography.HashAlgorithm hasher = Create(algorithm);
            using FileStream stream = File.OpenRead(file);
            return ToHex(hasher.ComputeHash(stream));
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static void SymmetricEncryptStream(Stream input, Stream output, SymmetricAlgorithmType type, string password, Guid salt, int iterations)
    {
        using SymmetricAlgorithm algorithm = CreateSymmetric(type, password, salt, iterations);
        using CryptoStream crypto = new(output, algorithm.CreateEncryptor(), CryptoStreamMode.Write);
        input.CopyTo(crypto);
        // Writes the final padded block. Disposing the CryptoStream also closes the output stream.
        crypto.FlushFinalBlock();
    }

    /// <summary>
    /// Disposing the CryptoStream closes the input stream. A wrong password normally surfaces as a
    /// CryptographicException while the padding is removed.
    /// </summary>
    public static void SymmetricDecryptStream(Stream input, Stream output, SymmetricAlgorithmType type, string password, Guid salt, int iterations)
    {
        using SymmetricAlgorithm algorithm = CreateSymmetric(type, password, salt, iterations);
        using CryptoStream crypto = new(input, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
        crypto.CopyTo(output);
    }

    public static byte[] SymmetricEncryptBytes(byte[] data, SymmetricAlgorithmType type, string password, Guid? salt = null, int iterations = 10000)
    {
        using SymmetricAlgorithm algorithm = CreateSymmetric(type, password, salt ?? Guid.Empty, iterations);
        using ICryptoTransform transform = algorithm.CreateEncryptor();
        // The whole buffer, padding included, goes through one final-block call.
        return transform.TransformFinalBlock(data, 0, data.Length);
    }

    public static byte[] SymmetricDecryptBytes(byte[] data, SymmetricAlgorithmType type, string password, Guid? salt = null, int iterations = 10000)
    {
        using SymmetricAlgorithm algorithm = CreateSymmetric(type, password, salt ?? Guid.Empty, iterations);
        using ICryptoTransform transform = algorithm.CreateDecryptor();
        return transform.TransformFinalBlock(data, 0, data.Length);
    }

    private static System.Security.Cryptography.HashAlgorithm Create(HashAlgorithm algorithm) => algorithm switch
    {
        HashAlgorithm.MD5 => MD5.Create(),
        HashAlgorithm.SHA1 => SHA1.Create(),
        HashAlgorithm.SHA256 => SHA256.Create(),
        HashAlgorithm.SHA512 => SHA512.Create(),
        _ => throw new ArgumentOutOfRangeException(nameof(algorithm))
    };

    /// <summary>The key and IV are derived from the password and salt (PBKDF2).</summary>
    private static SymmetricAlgorithm CreateSymmetric(SymmetricAlgorithmType type, string password, Guid salt, int iterations)
    {
        // Every type other than DES gives AES.
        SymmetricAlgorithm algorithm = type == SymmetricAlgorithmType.DES ? DES.Create() : Aes.Create();
        using Rfc2898DeriveBytes derived = new(password, salt.ToByteArray(), iterations);
        // The key and then the IV are read from one PBKDF2 stream. With AES's default 256-bit key,
        // that is 32 bytes of key followed by 16 bytes of IV. Changing the order or the sizes
        // makes existing ciphertext unreadable.
        algorithm.Key = derived.GetBytes(algorithm.KeySize / 8);
        algorithm.IV = derived.GetBytes(algorithm.BlockSize / 8);
        return algorithm;
    }

    /// <summary>
    /// Two lower-case hex digits per byte, so a 32-byte SHA-256 hash becomes 64 characters.
    /// </summary>
    private static string ToHex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));
}
