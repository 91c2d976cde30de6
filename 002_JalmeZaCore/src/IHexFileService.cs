/*
 * Converts between hex-file text and device memory through caller-supplied async callbacks that
 * read or write data blocks.
 */
using System;
using System.Threading.Tasks;

namespace JalmeZa.Core
{
    public interface IHexFileService
    {
        Task<string> GenerateHexContentAsync(Func<int, Task<byte[]>> readDataBlockAsync, int totalBytes, int blockSize, int physicalStartAddress);
        Task ParseAndWriteHexContentAsync(string hexContent, Func<int, byte[], Task> writeDataBlockAsync, IProgress<int> progress);
    }
}
