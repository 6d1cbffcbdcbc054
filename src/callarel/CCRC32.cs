using System;
using System.IO;

namespace callarel
{
    /// <summary>
    /// CRC-32 of a file's bytes (IEEE 802.3 polynomial, reflected, as zip uses), for checkLibCRC.
    /// </summary>
    public class CCRC32
    {
        private static readonly uint[] table_ = BuildTable();

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = ((c & 1) != 0) ? (0xEDB88320u ^ (c >> 1)) : (c >> 1);
                }
                table[n] = c;
            }
            return table;
        }

        /// <summary>
        /// Puts the CRC of the file into crc and returns true; returns false, leaving crc as it
        /// was, when the file can't be read.
        /// </summary>
        public bool FileCRC(string path, ref uint crc)
        {
            try
            {
                uint c = 0xFFFFFFFFu;
                byte[] buffer = new byte[65536];
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            c = table_[(c ^ buffer[i]) & 0xFF] ^ (c >> 8);
                        }
                    }
                }
                crc = c ^ 0xFFFFFFFFu;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
