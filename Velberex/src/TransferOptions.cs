/*
 * Transfer option flags: None is 0 and Preallocate is 1, the single defined bit.
 */
using System.Buffers;
using System.Net.Http.Headers;

namespace Velberex
{
    [Flags]
    public enum TransferOptions {
        None,
        Preallocate,
    }
}
