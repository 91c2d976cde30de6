/*
 * Converts between device memory and Intel HEX text, with all device I/O done through delegates
 * the caller supplies. GenerateHexContentAsync reads blocks at relative offsets and writes one
 * data record per block. These records sit between a fixed extended-linear-address record and an
 * end-of-file record. ParseAndWriteHexContentAsync walks the text line by line and checks each
 * record's checksum. It tracks the current extended address and passes each data record's absolute
 * address and bytes to the writer, pausing 50 ms after each write. Neither method keeps state
 * between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using JalmeZa.Core;

namespace RPMConfV6.HexFileServiceNS
{
    public class HexFileService : IHexFileService
    {
        public async Task<string> GenerateHexContentAsync(Func<int, Task<byte[]>> readDataBlockAsync, int totalBytes, int blockSize, int physicalStartAddress)
        {
            StringBuilder hexBuilder = new StringBuilder();

            // Because the upper address is fixed at 0x0001, data lands at the right place only
            // when physicalStartAddress lies in 0x10000 to 0x1FFFF, as 0x1E000 does.
            hexBuilder.AppendLine(":020000040001F9"); // ELA = 0x0001

            // The reader gets relative offsets 0, 16, 32 and so on; with 1024 total bytes and
            // 16-byte blocks that makes 64 reads.
            for (int i = 0; i < totalBytes; i += blockSize)
            {
                // Read one block
                var data = await readDataBlockAsync(i);
                if (data == null)
                {
                    throw new System.IO.IOException("Failed to read data block from device.");
                }

                // Physical address wrapping for the 16-bit logical address in HEX file
                int physicalAddress = (physicalStartAddress + i) & 0xFFFF;
                
                // The record address keeps only the low 16 bits, so 0x1E000 + 0x10 = 0x1E010 is
                // written as 0xE010.
                hexBuilder.Append(ByteArrayToIntelHexString(physicalAddress, data));
            }

            // Add End of File record
            hexBuilder.AppendLine(":00000001FF");

            return hexBuilder.ToString();
        }

        public async Task ParseAndWriteHexContentAsync(string hexContent, Func<int, byte[], Task> writeDataBlockAsync, System.IProgress<int> progress)
        {
            // Splitting on both CR and LF and dropping empty entries lets files with CRLF or LF
            // line endings parse the same way.
            var lines = hexContent.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            progress?.Report(0);

            uint upperAddress = 0;

            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (string.IsNullOrWhiteSpace(line)) continue;
                if (!line.StartsWith(":")) continue;

                // Parse line
                var bytes = HexStringToByteArray(line.Substring(1));
                // The decoded layout is byte 0 for the count, bytes 1-2 for the big-endian
                // address, byte 3 for the type, then the data, and finally the checksum.
                byte byteCount = bytes[0];
                byte recordType = bytes[3];
                // A record's bytes, checksum included, add up to 0 mod 256.
                if (bytes.Aggregate(0, (sum, b) => sum + b) % 256 != 0)
                {
                    throw new System.IO.InvalidDataException($"Intel HEX record checksum mismatch: {line}");
                }

                if (recordType == 0x01) // EOF
                {
                    break;
                }
                else if (recordType == 0x04) // Extended Linear Address
                {
                    // The two data bytes set the upper half of the address for every following
                    // data record, until the next type 04 record.
                    upperAddress = (uint)((bytes[4] << 8) | bytes[5]);
                    continue;
                }
                else if (recordType == 0x00) // Data
                {
                    uint logicalAddress = (uint)((bytes[1] << 8) | bytes[2]);
                    // For example, upper address 0x0001 with logical address 0xE010 gives 0x1E010,
                    // and that absolute address is what the writer receives.
                    uint physicalAddress = (upperAddress << 16) + logicalAddress;

                    byte[] data = new byte[byteCount];
                    Array.Copy(bytes, 4, data, 0, byteCount);

                    await writeDataBlockAsync((int)physicalAddress, data);
                    
                    // Small delay between writes to avoid flooding the device/bus
                    await Task.Delay(50);
                }

                // Progress is a percentage of all lines, but lines skipped by continue, including
                // type 04 records, report nothing; 100 is always reported at the end.
                progress?.Report((i + 1) * 100 / lines.Length);
            }
            progress?.Report(100);
        }

        private static byte[] HexStringToByteArray(string hex)
        {
            // Each even index starts a two-digit pair parsed as base 16, so ":10E000..." without
            // its colon becomes 0x10, 0xE0, 0x00 and so on.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        private static string ByteArrayToIntelHexString(int address, byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            byte checksum = 0;
            
            // The checksum is summed in a byte, so it wraps modulo 256 as bytes are added.
            sb.AppendFormat("{0:X2}", data.Length);
            checksum += (byte)data.Length;
            
            sb.AppendFormat("{0:X4}", address & 0xFFFF);
            checksum += (byte)(address >> 8);
            checksum += (byte)(address & 0xFF);
            
            sb.Append("00"); // Record type 0 (Data)
            
            foreach (byte b in data)
            {
                sb.AppendFormat("{0:X2}", b);
                checksum += b;
            }
            
            // This two's complement makes the whole record sum to zero modulo 256; for a running
            // sum of 0x30 it gives 0xD0.
            checksum = (byte)(~checksum + 1);
            sb.AppendFormat("{0:X2}", checksum);
            
            // Each record ends with CRLF, so the caller appends records back to back.
            return ":" + sb.ToString().ToUpper() + "\r\n";
        }
    }
}
