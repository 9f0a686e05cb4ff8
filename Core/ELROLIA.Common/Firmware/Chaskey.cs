/*
 * Mixes a four-word state in place by XORing it with the key, running eight add-rotate-XOR rounds,
 * then XORing the key again. Both arrays need at least four elements.
 */
namespace ELROLIA.Common.Firmware;

public static class Chaskey
{
    public static void CalculateOneBlock(uint[] v, uint[] key)
    {
        // Rotates left by b bits.
        uint ROTL(uint x, uint b) => (x >> (32 - (int)b)) | (x << (int)b);

        var i = 0;
        for (; i < 4; ++i) v[i] ^= key[i];
        for (i = 0; i < 8; ++i)
        {
            v[0] += v[1];
            v[1] = ROTL(v[1], 5);
            v[1] ^= v[0];
            v[0] = ROTL(v[0], 16);
            v[2] += v[3];
            v[3] = ROTL(v[3], 8);
            v[3] ^= v[2];
            v[0] += v[3];
            v[3] = ROTL(v[3], 13);
            v[3] ^= v[0];
            v[2] += v[1];
            v[1] = ROTL(v[1], 7);
            v[1] ^= v[2];
            v[2] = ROTL(v[2], 16);
        }

        for (i = 0; i < 4; ++i) v[i] ^= key[i];
    }
}
