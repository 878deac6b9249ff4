/*
 * Two symmetric algorithm choices: AES is 0 and DES is 1.
 */
namespace Velberex
{
    public enum SymmetricAlgorithmType { AES, DES }
}
