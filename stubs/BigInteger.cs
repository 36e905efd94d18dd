// Stand-in for the third-party BigInteger class that Common.d3 uses and that no package registry
// serves: only the members Common.d3 calls, with the arithmetic handed on to
// System.Numerics.BigInteger.
using System;

class BigInteger
{
    private readonly System.Numerics.BigInteger value;

    private BigInteger(System.Numerics.BigInteger value)
    {
        this.value = value;
    }

    // Big-endian, unsigned.
    public BigInteger(byte[] bytes)
    {
        byte[] le = new byte[bytes.Length + 1];
        for (int i = 0; i < bytes.Length; i++)
            le[i] = bytes[bytes.Length - 1 - i];
        value = new System.Numerics.BigInteger(le);
    }

    public BigInteger(long value)
    {
        this.value = value;
    }

    public BigInteger modPow(BigInteger exponent, BigInteger modulus)
    {
        return new BigInteger(System.Numerics.BigInteger.ModPow(value, exponent.value, modulus.value));
    }

    public long LongValue()
    {
        return (long)value;
    }
}
