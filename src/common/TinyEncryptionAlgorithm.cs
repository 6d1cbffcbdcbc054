/*
 * Enciphers and deciphers one 64-bit block held as two 32-bit words with a 128-bit key of four
 * words, in 32 rounds that mix shifts, XOR and addition. decipher undoes encipher by running the
 * same rounds backwards from the final sum, and both write their result into w.
 */
namespace ValnoNo.common
{
    public class TinyEncryptionAlgorithm
    {
        public static void encipher(uint[] v, uint[] w, uint[] k)
        {
            uint y = v[0], z = v[1], sum = 0, delta = 0x9e3779b9, n = 32;
            /* start cycle */
            while (n-- > 0)
            {
                // The low two bits of sum pick the key word in the first half-round, and bits
                // 11–12 pick it in the second.
                y += (z << 4 ^ z >> 5) + z ^ sum + k[sum & 3];
                sum += delta;
                z += (y << 4 ^ y >> 5) + y ^ sum + k[sum >> 11 & 3];
            }
            /* end cycle */
            w[0] = y; w[1] = z;            
        }

        public static void decipher(uint[] v, uint[] w, uint[] k)
        {
            uint n = 32, sum, y = v[0], z = v[1], delta = 0x9e3779b9;
            sum = 0xC6EF3720; //sum = delta<<5, in general sum = delta * n
            ///* start */
            while (n-- > 0)
            {
                z -= (y << 4 ^ y >> 5) + y ^ sum + k[sum >> 11 & 3];
                sum -= delta;
                y -= (z << 4 ^ z >> 5) + z ^ sum + k[sum & 3];
            }
            ///* end cycle */
            w[0] = y; w[1] = z;
        }
    }
}
