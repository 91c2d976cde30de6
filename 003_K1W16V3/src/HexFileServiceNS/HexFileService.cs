/*
 * Converts device memory to Intel HEX text and back. GenerateHexContentAsync reads blocks through
 * a caller-supplied delegate and turns each one into a data record. It frames them between a fixed
 * header record and an end-of-file record. ParseAndWriteHexContentAsync checks each record's
 * length and checksum. It tracks the upper address from type 04 records and hands each data
 * payload to a write delegate. The two private helpers do the hex encoding and decoding for these
 * methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using JalmeZa.Core;

namespace K1W16V3.HexFileServiceNS
{
    public class HexFileService : IHexFileService
    {
        /// <summary>
        /// The block offset i goes 0, blockSize, 2*blockSize and so on until it reaches totalBytes,
        /// so blockSize must be positive for the loop to advance. If any read returns null, an
        /// IOException is thrown and the text built so far is discarded.
        /// </summary>
        public async Task<string> GenerateHexContentAsync(Func<int, Task<byte[]>> readDataBlockAsync, int totalBytes, int blockSize, int physicalStartAddress)
        {
            StringBuilder hexBuilder = new StringBuilder();
            // This fixed type 04 record is the only upper-address information in the output,
            // because the data records below carry only 16-bit addresses.
            hexBuilder.AppendLine(":020000040001F9");

            for (int i = 0; i < totalBytes; i += blockSize)
            {
                byte[]? data = await readDataBlockAsync(i);
                if (data == null)
                {
                    throw new IOException("Failed to read data block from device.");
                }

                int physicalAddress = physicalStartAddress + i;
                // Only the low 16 bits of the address go into the record. For example, a start of
                // 0x10000 with i = 32 gives 0x10020, which is written as 0x0020.
                int addressInUpperSegment = physicalAddress & 0xFFFF;
                hexBuilder.Append(ByteArrayToIntelHexString(addressInUpperSegment, data));
            }

            hexBuilder.AppendLine(":00000001FF");
            return hexBuilder.ToString();
        }

        public async Task ParseAndWriteHexContentAsync(string hexContent, Func<int, byte[], Task> writeDataBlockAsync, IProgress<int>? progress)
        {
            // Splitting on both CR and LF with RemoveEmptyEntries handles LF and CRLF files alike,
            // and any line that does not start with a colon is ignored.
            var lines = hexContent.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            progress?.Report(0);
            uint upperAddress = 0;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (string.IsNullOrWhiteSpace(line) || !line.StartsWith(":")) continue;

                string record = line.Substring(1);
                if (record.Length % 2 != 0)
                {
                    throw new InvalidDataException($"Malformed Intel HEX record: {line}");
                }

                byte[] bytes = HexStringToByteArray(record);
                // The decoded record must hold exactly count + 5 bytes: the count, two address
                // bytes, the type and the checksum. For example, ":00000001FF" gives 5 bytes with
                // a count of 0.
                if (bytes.Length < 5 || bytes.Length != bytes[0] + 5)
                {
                    throw new InvalidDataException($"Intel HEX record has an invalid length: {line}");
                }

                // The byte sum wraps modulo 256 and includes the checksum byte, so a valid record
                // totals 0. For the end record, 0+0+0+1+0xFF = 256 wraps to 0.
                byte sum = 0;
                foreach (byte b in bytes)
                {
                    sum += b;
                }
                if (sum != 0)
                {
                    throw new InvalidDataException($"Intel HEX record checksum mismatch: {line}");
                }

                byte recordType = bytes[3];

                if (recordType == 0x01) break; // End of File

                if (recordType == 0x04) // Extended Linear Address
                {
                    if (bytes[0] != 2)
                    {
                        throw new InvalidDataException($"Invalid Extended Linear Address record: {line}");
                    }
                    upperAddress = (uint)((bytes[4] << 8) | bytes[5]);
                    continue;
                }

                if (recordType == 0x00) // Data Record
                {
                    uint lowerAddress = (uint)((bytes[1] << 8) | bytes[2]);
                    // With an upper address of 0x0001 and a record address of 0x2000, fullAddress
                    // is 0x12000.
                    uint fullAddress = (upperAddress << 16) + lowerAddress;
                    byte dataLength = bytes[0];
                    byte[] data = new byte[dataLength];
                    Array.Copy(bytes, 4, data, 0, dataLength);

                    await writeDataBlockAsync((int)fullAddress, data);
                    await Task.Delay(50); // Delay between writes
                }
                progress?.Report((i + 1) * 100 / lines.Length);
            }
            progress?.Report(100);
        }
        
        // Helper methods
        private static byte[] HexStringToByteArray(string hex)
        {
            // Pairs of characters are read as base-16 bytes. Convert.ToByte throws FormatException
            // on any non-hex character, and the caller rejects odd lengths beforehand.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        private static string ByteArrayToIntelHexString(int address, byte[] data)
        {
            var hexBuilder = new StringBuilder();
            // The checksum sums the count, both address bytes and every data byte, and its two's
            // complement is written last, so a reader's sum over the whole record comes to zero.
            byte checksum = 0;

            // Byte Count
            hexBuilder.AppendFormat("{0:X2}", data.Length);
            checksum += (byte)data.Length;

            // Address
            hexBuilder.AppendFormat("{0:X4}", address & 0xFFFF);
            checksum += (byte)(address >> 8);
            checksum += (byte)(address & 0xFF);

            // Record Type (Data)
            hexBuilder.Append("00");

            // Data
            foreach (byte b in data)
            {
                hexBuilder.AppendFormat("{0:X2}", b);
                checksum += b;
            }

            // Checksum
            checksum = (byte)(~checksum + 1);
            hexBuilder.AppendFormat("{0:X2}", checksum);
            
            return ":" + hexBuilder.ToString().ToUpper() + "\r\n";
        }
    }
}
