/*
 * Encrypts and decrypts strings with a key string, giving hex text that holds the ciphertext.
 * setPublicKey must be called first, because encryptString and decryptString both turn the stored
 * key into four 32-bit words with FormatKey and use them for every block. encryptString splits the
 * ASCII bytes into pairs, runs each pair through TinyEncryptionAlgorithm.encipher, spreads each
 * output word over four chars, and hex-encodes them. decryptString reads the hex back as 8-byte
 * blocks of two little-endian words, deciphers each, and trims trailing NUL characters from the
 * UTF-8 text.
 */
using System;
using System.Linq;
using System.Text;

using System.Security.Cryptography;
using System.Resources;

namespace ValnoNo.common
{
    public class SecureStrings
    {
        public void setPublicKey(string keyValue)
        {
            key_ = keyValue;
        }

        /// <summary>
        /// Example: "abc" is padded to "abc\0", giving the pairs (a,b) and (c,0); each pair yields
        /// two enciphered words, eight chars and sixteen hex digits, so the result is 32 hex
        /// digits.
        /// </summary>
        public void encryptString(string inputString, out string secureString)
        {
            uint[] key = this.FormatKey(key_);
            // Pads odd-length input with a NUL so that the loop below can always read
            // inputBytes[iCount + 1].
            if ((inputString.Length % 2) != 0)
            {
                inputString += '\0';
            }
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(inputString);
            string tempString = string.Empty;
            uint[] input = new uint[2];
            uint[] encryptedOuput = new uint[2];
            for (int iCount = 0; iCount < inputBytes.Length; iCount += 2)
            {
                // Each word carries only one input byte, so one pair of bytes makes up one cipher
                // block.
                input[0] = inputBytes[iCount];
                input[1] = inputBytes[iCount + 1];
                TinyEncryptionAlgorithm.encipher(input, encryptedOuput, key);
                tempString += ConvertUIntToString(encryptedOuput[0]) + ConvertUIntToString(encryptedOuput[1]);
            }
            // ConvertUIntToString gives chars from 0 to 255, so each char becomes exactly two
            // lower-case hex digits here.
            secureString = ConvertStringToHex(tempString);
        }

        public void decryptString(string secureString, out string originalString)
        {
            // convert secure string to byte array            
            uint[] key = this.FormatKey(key_);
            byte[] inputByteArray = this.HexStringToByteArray(secureString);
            // dependes upon block length
            int arrayLength = inputByteArray.Length;
            // Only whole 8-byte blocks are deciphered, and any leftover bytes stay zero in
            // tempResult.
            int dimensions = arrayLength / BlockLength;
            byte[] tempResult = new byte[arrayLength];
            for (int j = 0; j < arrayLength; j++)
            {
                tempResult[j] = 0;
            }

            // BlockLength = 8
            uint[] input = new uint[2];
            uint[] decryptedOuput = new uint[2];
            int iCount;
            byte[] bytes;

            int inner;
            for (iCount = 0; iCount < dimensions; iCount++)
            {
                // Reads the two words low byte first, matching the order ConvertUIntToString used
                // to write them.
                input[0] = ConvertByteArrayToUInt(inputByteArray, iCount * BlockLength);
                input[1] = ConvertByteArrayToUInt(inputByteArray, iCount * BlockLength + 4);
                TinyEncryptionAlgorithm.decipher(input, decryptedOuput, key);
                // BitConverter writes the bytes in the platform's byte order.
                bytes = BitConverter.GetBytes(decryptedOuput[0]);
                for (inner = 0; inner < BlockLength / 2; inner++)
                {
                    tempResult[iCount * BlockLength + inner] = bytes[inner];
                }
                bytes = BitConverter.GetBytes(decryptedOuput[1]);
                for (inner = 0; inner < BlockLength / 2; inner++)
                {
                    tempResult[iCount * BlockLength + 4 + inner] = bytes[inner];
                }
            }

            string oString = System.Text.Encoding.UTF8.GetString(tempResult, 0, tempResult.Length);
            int index = oString.Length - 1;
            // Walks back past trailing NUL characters, which include the pad added in
            // encryptString and the zeroed tail; an all-NUL result gives an empty string.
            while (index >= 0 && oString[index] == 0)
            {
                index--;
            }
            oString = oString.Substring(0, index + 1);
            originalString = oString;
        }

        public string ConvertStringToHex(string asciiString)
        {
            string hex = "";
            foreach (char c in asciiString)
            {
                int x = c;
                // The format "{0:x2}" gives at least two lower-case digits, and a char above 0xFF
                // gives more.
                hex += String.Format("{0:x2}", Convert.ToUInt32(x.ToString()));
            }
            return hex;
        }

        public string ConvertHexToString(string HexValue)
        {
            string StrValue = "";
            // Takes two characters per pass; an odd-length input fails at Substring(0, 2) once a
            // single character is left.
            while (HexValue.Length > 0)
            {
                StrValue += Convert.ToChar(Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return StrValue;
        }

        public byte[] ByteArrayToHexString(byte[] Bytes)
        {
            StringBuilder Result = new StringBuilder(Bytes.Length * 2);
            string HexAlphabet = "0123456789ABCDEF";

            foreach (byte B in Bytes)
            {
                // The high nibble comes first, so 0x3C becomes "3C"; the result is that upper-case
                // text as ASCII bytes, not the raw bytes.
                Result.Append(HexAlphabet[(int)(B >> 4)]);
                Result.Append(HexAlphabet[(int)(B & 0xF)]);
            }

            return Encoding.ASCII.GetBytes(Result.ToString());
        }

        public byte[] HexStringToByteArray(string Hex)
        {
            byte[] Bytes = new byte[Hex.Length / 2];
            int[] HexValue = new int[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 
                                                0x08, 0x09, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                                0x00, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F };

            int x = 0, i = 0;
            while (i < Hex.Length)
            {
                // Each character is upper-cased and used as an offset from '0' into HexValue, and
                // the pair is joined high nibble first into one byte; an odd-length string runs
                // past its end at Hex[i + 1].
                Bytes[x] = (byte)(HexValue[Char.ToUpper(Hex[i + 0]) - '0'] << 4 |
                                                   HexValue[Char.ToUpper(Hex[i + 1]) - '0']);
                i += 2;
                x += 1;
            }

            return Bytes;
        }

        // secure functions

        private string ConvertUIntToString(uint Input)
        {
            StringBuilder RetValue = new StringBuilder();   // better performance with multiple appends *
            // Least significant byte first, so each word becomes four chars, each from 0 to 255.
            RetValue.Append((char)(Input & 0x000000FF));
            RetValue.Append((char)((Input >> 8) & 0x000000FF));
            RetValue.Append((char)((Input >> 16) & 0x000000FF));
            RetValue.Append((char)((Input >> 24) & 0x000000FF));
            return RetValue.ToString();
        }

        private uint ConvertByteArrayToUInt(byte[] Input, int startIdx)
        {
            uint RetValue;
            RetValue = Input[startIdx];
            RetValue = RetValue + ((uint)Input[startIdx + 1] << 8);
            RetValue = RetValue + ((uint)Input[startIdx + 2] << 16);
            RetValue = RetValue + ((uint)Input[startIdx + 3] << 24);
            return RetValue;
        }

        private uint ConvertStringToUInt(string Input)
        {
            uint RetValue;
            // Packs four chars little-endian; only the low eight bits of each char are expected,
            // and a wider char spills into the next byte.
            RetValue = Input[0];
            RetValue = RetValue + ((uint)Input[1] << 8);
            RetValue = RetValue + ((uint)Input[2] << 16);
            RetValue = RetValue + ((uint)Input[3] << 24);
            return RetValue;
        }

        public uint[] FormatKey(string Key)
        {
            // Key has to be at least one chr
            if (Key.Length == 0)
            {
                throw new System.ArgumentException("Key must be between 1 and 16 characters in length");
            }

            // Pad/truncate key to 128 bits (1-16 chrs)
            Key = Key.PadRight(16, ' ').Substring(0, 16);

            uint[] KeyAsUInts = new uint[4];    // 4 * 32 = 128
            int X = 0;
            for (int I = 0; I < Key.Length; I += 4)
            {
                // Each 4-character chunk becomes one key word, giving exactly four words for the
                // 16-character key.
                KeyAsUInts[X++] = this.ConvertStringToUInt(Key.Substring(I, 4));
            }

            return KeyAsUInts;
        }

        // block length in bytes
        private int BlockLength = 8;
        /// <summary>
        /// FormatKey reads its Length, so setPublicKey must be called with a non-empty value before
        /// encrypting or decrypting.
        /// </summary>
        private string key_;

    }
}
