/*
 * The keystream step of Strings.DecodeString. The hidden strings stay hidden in this build:
 * this is a declaration only, and it decodes nothing.
 */
using System;

internal static class PayloadCipher
{
	internal static byte[] ApplyKeystream(byte[] key, byte[] data)
	{
		throw new NotSupportedException("The hidden strings are not decoded in this build.");
	}
}
