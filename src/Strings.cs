/*
 * Turns an integer id into a string read from an encrypted resource embedded in the assembly, and
 * caches each result. On first use, DecodeString opens the resource through BinaryStreamReader. It
 * builds a key from seed, which the static constructor sets from whoever triggered type
 * initialization, and from AssemblyHasher.ComputeAssemblyHash. For each lookup it seeks to the
 * id's entry, then decrypts, optionally decompresses and converts the bytes. StringTable keeps
 * decoded strings under their id, and once it holds a fixed count the reader and key material are
 * released. Every access to reader, cache and key state happens while holding the lock on cache.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

[CompilerGenerated]
internal static partial class Strings
{
	/// <summary>
	/// Reads little-endian integers and byte blocks from the resource stream; it owns that stream
	/// and closes it in Close.
	/// </summary>
	private sealed class BinaryStreamReader
	{
		private Stream stream;

		private byte[] buffer;

		public Stream GetBaseStream()
		{
			return this.stream;
		}

		public BinaryStreamReader(Stream i)
		{
			this.stream = i;
			this.buffer = new byte[4];
		}

		public short ReadInt16()
		{
			this.Fill(2);
			// Little-endian order: the bytes 0x34 then 0x12 give 0x1234.
			return (short)((int)this.buffer[0] | (int)this.buffer[1] << 8);
		}

		public int ReadInt32()
		{
			this.Fill(4);
			return (int)this.buffer[0] | (int)this.buffer[1] << 8 | (int)this.buffer[2] << 16 | (int)this.buffer[3] << 24;
		}

		private void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		/// <summary>
		/// Reads exactly i bytes into buffer, looping because Stream.Read may return fewer than
		/// asked; a zero-byte read before i bytes arrive throws EndOfStreamException, and the
		/// one-byte path uses ReadByte, whose end marker is -1.
		/// </summary>
		private void Fill(int i)
		{
			int num = 0;
			if (i == 1)
			{
				int num2 = this.stream.ReadByte();
				if (num2 == -1)
				{
					this.ThrowEndOfStream();
				}
				this.buffer[0] = (byte)num2;
				return;
			}
			do
			{
				int num2 = this.stream.Read(this.buffer, num, i - num);
				if (num2 == 0)
				{
					this.ThrowEndOfStream();
				}
				num += num2;
			}
			while (num < i);
		}

		/// <summary>
		/// Clears the field before closing so a second call does nothing; the reader cannot be used
		/// afterwards.
		/// </summary>
		public void Close()
		{
			Stream stream = this.stream;
			this.stream = null;
			if (stream != null)
			{
				stream.Close();
			}
			this.buffer = null;
		}

		/// <summary>
		/// Unlike Fill, a short stream does not throw here: asking for 10 bytes with 6 left returns
		/// a 6-byte array.
		/// </summary>
		public byte[] ReadBytes(int i)
		{
			if (i < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] array = new byte[i];
			int num = 0;
			do
			{
				// i holds the bytes still missing and num the write offset, so each read continues
				// where the previous one stopped.
				int num2 = this.stream.Read(array, num, i);
				if (num2 == 0)
				{
					break;
				}
				num += num2;
				i -= num2;
			}
			while (i > 0);
			if (num != array.Length)
			{
				byte[] array2 = new byte[num];
				Buffer.BlockCopy(array, 0, array2, 0, num);
				array = array2;
			}
			return array;
		}
	}

	/// <summary>
	/// Open-addressing map from int id to string with linear probing; the bucket count is always a
	/// power of two so id &amp; (length - 1) picks the start slot, and a slot counts as empty when
	/// its Value is null.
	/// </summary>
	[CompilerGenerated]
	[DefaultMember("Item")]
	internal sealed class StringTable
	{
		[CompilerGenerated]
		internal struct Bucket
		{
			public int Key;

			public string Value;
		}

		private StringTable.Bucket[] buckets;

		private int count;

		public StringTable()
		{
			this.buckets = new StringTable.Bucket[16];
		}

		/// <summary>
		/// Sizes the table to the smallest power of two at least 2*i, never below 16: i = 20 gives
		/// 40, so 16 becomes 32 then 64; if doubling overflows to a negative, the size falls back
		/// to 16.
		/// </summary>
		public StringTable(int i)
		{
			int num = 16;
			i <<= 1;
			while (num < i && num > 0)
			{
				num <<= 1;
			}
			if (num < 0)
			{
				num = 16;
			}
			this.buckets = new StringTable.Bucket[num];
		}

		public int GetCount()
		{
			return this.count;
		}

		/// <summary>
		/// Doubles the array and reinserts each entry by probing from Key &amp; (newLength - 1); if
		/// the doubled length overflows, the current array is kept, and count is recounted from the
		/// entries moved.
		/// </summary>
		private void Grow()
		{
			StringTable.Bucket[] array = this.buckets;
			int num = array.Length;
			int num2 = num * 2;
			if (num2 <= 0)
			{
				return;
			}
			StringTable.Bucket[] array2 = new StringTable.Bucket[num2];
			int num3 = 0;
			for (int i = 0; i < num; i++)
			{
				string text = array[i].Value;
				if (text != null)
				{
					int num4 = array[i].Key;
					int num5 = num4 & num2 - 1;
					while (true)
					{
						if (array2[num5].Value == null)
						{
							array2[num5].Value = text;
							array2[num5].Key = num4;
							num3++;
							break;
						}
						num5++;
						if (num5 >= num2)
						{
							num5 = 0;
						}
					}
				}
			}
			this.buckets = array2;
			this.count = num3;
		}

		/// <summary>
		/// Probes from the home slot, wrapping at the end, until it finds the key or an empty slot;
		/// null means absent, and the probe ends because Insert grows the table before it is more
		/// than half full.
		/// </summary>
		public string Find(int i)
		{
			StringTable.Bucket[] array = this.buckets;
			int num = array.Length;
			int num2 = i & num - 1;
			string text = null;
			while (true)
			{
				if (array[num2].Key == i)
				{
					text = array[num2].Value;
					break;
				}
				if (array[num2].Value == null)
				{
					break;
				}
				num2++;
				if (num2 >= num)
				{
					num2 = 0;
				}
			}
			return text;
		}

		/// <summary>
		/// An existing key has its value overwritten; a new key takes the first empty slot and is
		/// counted, and when count passes half the bucket count Grow doubles the table, so with 16
		/// buckets the ninth new key grows it to 32.
		/// </summary>
		public void Insert(int i, string j)
		{
			StringTable.Bucket[] array = this.buckets;
			int num = array.Length;
			int num2 = num >> 1;
			int num3 = i & num - 1;
			while (true)
			{
				int num4 = array[num3].Key;
				bool flag = array[num3].Value == null;
				if (num4 == i || flag)
				{
					array[num3].Value = j;
					if (flag)
					{
						array[num3].Key = i;
						this.count++;
						if (this.count > num2)
						{
							this.Grow();
						}
					}
					break;
				}
				num3++;
				if (num3 >= num)
				{
					num3 = 0;
				}
			}
		}
	}

	/// <summary>
	/// Open reader over the resource; null until first use and again after the cache reaches its
	/// fixed count.
	/// </summary>
	private static Strings.BinaryStreamReader reader;

	/// <summary>
	/// Records which kind of caller triggered the static constructor; tested when the key is first
	/// built.
	/// </summary>
	private static Strings.CheckFlags checkFlags;

	/// <summary>
	/// Accumulates the outcome of the caller checks in DecodeString; later comparisons against it
	/// choose between decoding and fixed fallback results.
	/// </summary>
	private static int checkState;

	/// <summary>
	/// Per-file key length read from the header when no shared key exists; -1 makes each entry
	/// carry its own length.
	/// </summary>
	private static short keyLength;

	private static byte[] sharedKey;

	/// <summary>
	/// Caller-dependent value from the static constructor, folded into the key once and then reset
	/// to zero.
	/// </summary>
	private static int seed;

	private static Strings.StringTable cache;

	/// <summary>
	/// Derived key kept after the first build so later lookups reuse it.
	/// </summary>
	private static int key;

	/// <summary>
	/// The assembly's public key token, or null when it has none; mixed into every payload.
	/// </summary>
	private static byte[] publicKeyToken;

	/// <summary>
	/// Runs once at type initialization: sizes the cache, then looks at the frame above this
	/// constructor and folds a value chosen by its declaring type into seed. The four cases,
	/// RuntimeMethodHandle, no type, a type from another assembly and a type from this assembly,
	/// each set their own bit in checkFlags.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static Strings()
	{
		int num = -214848278;
		int metadataToken = num + 1329333170;
		Strings.cache = new Strings.StringTable(-1319363223 ^ num ^ metadataToken);
		int num2 = 1;
		StackTrace stackTrace = new StackTrace(num2, false);
		num2--;
		StackFrame frame = stackTrace.GetFrame(num2);
		int num3 = -~-~-~~-~(num + -1313286071 + metadataToken) ^ ~-(-~~-~-~(585432991 - num - metadataToken));
		MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
		if (frame != null)
		{
			num3 ^= ~-(-~~-~-~-~(num + -1213816202 + metadataToken));
		}
		Type type = (methodBase == null) ? null : methodBase.DeclaringType;
		if (type == typeof(RuntimeMethodHandle))
		{
			Strings.checkFlags = Strings.CheckFlags.RuntimeHandleCaller | Strings.checkFlags;
			num3 ^= (num ^ -1319362735 ^ metadataToken) + num2;
		}
		else if (type == null)
		{
			Strings.checkFlags = Strings.CheckFlags.NoCaller | Strings.checkFlags;
			num3 ^= ~-~-(-~~-~(-1329370219 - num + metadataToken));
		}
		else if (type.Assembly != typeof(Strings).Assembly)
		{
			num3 ^= (-1633054865 ^ num) - metadataToken;
			Strings.checkFlags |= Strings.CheckFlags.ForeignCaller;
		}
		else
		{
			Strings.checkFlags |= Strings.CheckFlags.OwnCaller;
			num3 ^= -~~-(-~~-(-~~(-1329348758 - num ^ metadataToken))) - num2;
		}
		Strings.seed = num3 + Strings.seed;
	}

	/// <summary>
	/// Decoder for a back-reference format: a control byte precedes each group of eight items, read
	/// from its lowest bit up. A set bit means a two-byte reference whose length is the first
	/// byte's top six bits plus 3 and whose distance is the low ten bits, so 0x0C,0x05 copies 6
	/// bytes from 5 back; a clear bit copies one literal byte. Copying byte by byte lets a
	/// reference overlap its own output, and a distance before the start stops decoding with the
	/// rest of target left zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void Decompress(byte[] source, int position, byte[] target)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 128;
		int num4 = target.Length;
		while (num < num4)
		{
			// num3 starts at 128 so the first pass rolls it to 256 and reads the first control
			// byte.
			if ((num3 <<= 1) == 256)
			{
				num3 = 1;
				num2 = (int)source[position++];
			}
			if ((num2 & num3) != 0)
			{
				int num5 = (int)(source[position] >> 2) + 3;
				int num6 = ((int)source[position] << 8 | (int)source[position + 1]) & 1023;
				position += 2;
				int num7 = num - num6;
				if (num7 < 0)
				{
					return;
				}
				while ((num5 -= 1) >= 0 && num < num4)
				{
					target[num++] = target[num7++];
				}
				continue;
			}
			target[num++] = source[position++];
		}
	}

	/// <summary>
	/// Returns the string for id i. On a cache miss it seeks to the entry derived from i and the
	/// key and reads a header int; one header value marks a redirect whose four following bytes
	/// give a new id, and the loop repeats. Otherwise flag bits in the header select decompression,
	/// one-byte characters and skipping the cache, and the masked low bits give the payload length.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string DecodeString(int i)
	{
		int baseValue = -2125704256;
		int offsetValue = 23855506 ^ baseValue;
		object obj;
		// The lock covers the cache, the stream position and the key fields, so concurrent calls
		// cannot interleave seeks and reads.
		Monitor.Enter(obj = Strings.cache);
		string result;
		try
		{
			int num;
			int num4;
			byte[] array;
			int num7;
			while (true)
			{
				string text = Strings.cache.Find(i);
				if (text != null)
				{
					return text;
				}
				if (Strings.reader == null)
				{
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					Strings.checkState |= 25507988 - baseValue - offsetValue;
					Assembly assembly = executingAssembly;
					StringBuilder stringBuilder = new StringBuilder();
					num = 513112567 + baseValue + offsetValue;
					stringBuilder.Append((char)(num >> 16)).Append((char)num);
					num = 560907797 - baseValue ^ offsetValue;
					stringBuilder.Append((char)(num >> 16)).Append((char)num);
					num = (baseValue ^ 560472471) - offsetValue;
					stringBuilder.Append((char)(num >> 16)).Append((char)num);
					num = baseValue + 513112558 + offsetValue;
					stringBuilder.Append((char)num).Append((char)(num >> 16));
					num = (baseValue ^ 23863701) - offsetValue;
					stringBuilder.Append((char)num);
					Stream manifestResourceStream = assembly.GetManifestResourceStream(stringBuilder.ToString());
					int num2 = 1;
					StackTrace stackTrace = new StackTrace(num2, false);
					Strings.checkState ^= baseValue + -19663020 ^ offsetValue | num2;
					num2--;
					StackFrame frame = stackTrace.GetFrame(num2);
					MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
					Strings.checkState ^= num2 + (23897746 - baseValue - offsetValue);
					Type type = (methodBase == null) ? null : methodBase.DeclaringType;
					if (frame == null)
					{
						Strings.checkState ^= baseValue + -19482847 ^ offsetValue;
					}
					bool flag = type == typeof(RuntimeMethodHandle);
					Strings.checkState ^= 23897778 - baseValue - offsetValue;
					if (!flag)
					{
						flag = (type == null);
						if (flag)
						{
							Strings.checkState ^= baseValue ^ 24074497 ^ offsetValue;
						}
					}
					if (flag == (stackTrace != null))
					{
						Strings.checkState ^= 32;
					}
					Strings.checkState ^= baseValue + -23891116 + offsetValue | num2 + 1;
					Strings.reader = new Strings.BinaryStreamReader(manifestResourceStream);
					// A non-zero first value is the length of a shared key that follows; zero
					// means the next value is keyLength instead.
					short num3 = (short)(Strings.reader.ReadInt16() ^ (short)~-(-~~-(-~~-~((23907929 ^ baseValue) - offsetValue))));
					if (num3 == 0)
					{
						Strings.keyLength = (short)(Strings.reader.ReadInt16() ^ (short)~-(-~~-~-~(-23882292 + baseValue ^ offsetValue)));
					}
					else
					{
						Strings.sharedKey = Strings.reader.ReadBytes((int)num3);
					}
					AssemblyName name;
					try
					{
						name = executingAssembly.GetName();
					}
					catch
					{
						// If GetName throws, the name is parsed from FullName so the token can
						// still be read.
						name = new AssemblyName(executingAssembly.FullName);
					}
					Strings.publicKeyToken = name.GetPublicKeyToken();
					// An empty token is treated as no token, so the later XOR loop never indexes
					// an empty array.
					if (Strings.publicKeyToken != null && Strings.publicKeyToken.Length == 0)
					{
						Strings.publicKeyToken = null;
					}
					// The key combines seed, cleared here so it is used only once, with the low 32
					// bits of the assembly hash.
					num4 = Strings.seed;
					num4 ^= (baseValue ^ 1334285289) - offsetValue;
					Strings.seed = 0;
					long num5 = AssemblyHasher.ComputeAssemblyHash();
					num4 ^= (int)(uint)num5;
					num4 ^= 1897779423 - baseValue ^ offsetValue;
					num4 ^= (baseValue ^ 2019267975) - offsetValue;
					num4 ^= ~-(-~~-~-~(-1364600312 - baseValue ^ offsetValue));
					Strings.checkState = Strings.checkState & baseValue + 244537696 + offsetValue ^ (23895190 - baseValue ^ offsetValue);
					Strings.key = num4;
					if (((int)Strings.checkFlags & -~-~-~-~~-~(baseValue + -23897632 | offsetValue)) == 0)
					{
						Strings.checkState = 19705128 - baseValue + offsetValue;
					}
				}
				else
				{
					num4 = Strings.key;
				}
				if (Strings.checkState == (baseValue ^ 23898664 ^ offsetValue))
				{
					// When checkState holds this one value, a fixed three-character string is
					// returned in place of the entry.
					char[] value = new char[]
					{
						(char)(baseValue + -19661078 - offsetValue),
						'0',
						(char)((baseValue ^ -23855674) + offsetValue)
					};
					return new string(value);
				}
				int j = i ^ -1529098787 + baseValue - offsetValue ^ num4;
				j ^= 1506397345 ^ baseValue ^ offsetValue;
				Strings.reader.GetBaseStream().Position = (long)j;
				if (Strings.sharedKey != null)
				{
					array = Strings.sharedKey;
				}
				else
				{
					short num6 = (Strings.keyLength == -1) ? (short)(Strings.reader.ReadInt16() ^ baseValue + -23877070 + offsetValue ^ j) : Strings.keyLength;
					if (num6 == 0)
					{
						array = null;
					}
					else
					{
						array = Strings.reader.ReadBytes((int)num6);
						// Per-entry key bytes are unmasked with the key's bytes in little-endian
						// order: byte k uses bits (k & 3) * 8, so k = 5 uses bits 8 to 15.
						for (int k = 0; k != array.Length; k++)
						{
							array[k] ^= (byte)(Strings.key >> ((k & 3) << 3));
						}
					}
				}
				num7 = Strings.reader.ReadInt32() ^ j ^ -~~-~-~-~(-1494120364 - baseValue - offsetValue) ^ num4;
				if (num7 != (-23855508 ^ baseValue | offsetValue))
				{
					break;
				}
				byte[] redirect = Strings.reader.ReadBytes(4);
				i = baseValue + 1494154281 ^ offsetValue ^ num4;
				// The new id takes the four bytes in the order 1, 3, 0, 2 from high to low, XORed
				// with the negated key-derived value.
				i = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -i;
			}
			bool flag2 = (num7 & (517209746 + baseValue ^ offsetValue)) != 0;
			bool flag3 = (num7 & (-2123628142 ^ baseValue) - offsetValue) != 0;
			bool flag4 = (num7 & (1097597330 ^ baseValue) - offsetValue) != 0;
			num7 &= 288096621 - baseValue ^ offsetValue;
			// The payload, with the length taken from the masked header, goes through
			// PayloadCipher.ApplyKeystream with the entry key.
			byte[] a = PayloadCipher.ApplyKeystream(array, Strings.reader.ReadBytes(num7));
			if ((Strings.publicKeyToken != null) != (Strings.checkState != (-21731852 ^ baseValue) + offsetValue))
			{
				// Each byte is XORed with the token byte at l mod 8 rotated left by 3 bits; for
				// example 0x41 becomes 0x0A.
				for (int l = 0; l < num7; l++)
				{
					byte b = Strings.publicKeyToken[l & 7];
					b = (byte)((int)b << 3 | b >> 5);
					a[l] ^= b;
				}
			}
			int num8 = Strings.checkState - 12;
			int num12;
			byte[] array2;
			// Compressed payloads begin with the output length, assembled from bytes 1, 0, 3, 2
			// high to low, and the compressed data follows at offset 4.
			if (flag2)
			{
				int num9 = (int)a[2];
				int num10 = (int)a[0] << 16;
				int num11 = (int)a[3] << 8;
				num12 = (num9 | num10 | num11 | (int)a[1] << 24);
				array2 = new byte[num12];
				Strings.Decompress(a, 4, array2);
			}
			else
			{
				num12 = num7;
				array2 = a;
			}
			// One-byte entries widen each byte to a char; otherwise the bytes are read as UTF-16
			// little-endian.
			if (flag3 && num8 == 25505420 - baseValue - offsetValue)
			{
				char[] array3 = new char[num12];
				for (int m = 0; m < num12; m = 1 + m)
				{
					array3[m] = (char)array2[m];
				}
				result = new string(array3);
			}
			else
			{
				result = Encoding.Unicode.GetString(array2, 0, array2.Length);
			}
			num8 += ((baseValue ^ 23855597 ^ offsetValue) + (num8 & 3)) << 5;
			// Unless num8 lands on one expected value, the text is replaced by a number formatted
			// from the length, id and num8.
			if (num8 != baseValue + -22285688 + offsetValue)
			{
				int value2 = num7 + i ^ (24800234 - baseValue ^ offsetValue) ^ num8 & (-23862917 ^ baseValue) + offsetValue;
				StringBuilder stringBuilder2 = new StringBuilder();
				num = baseValue + -19661238 ^ offsetValue;
				stringBuilder2.Append((char)(byte)num);
				result = value2.ToString(stringBuilder2.ToString());
			}
			// Entries not flagged to skip the cache are interned and stored; at a fixed count the
			// stream is closed and the key fields cleared.
			if (!flag4)
			{
				result = string.Intern(result);
				Strings.cache.Insert(i, result);
				if (Strings.cache.GetCount() == (baseValue ^ -23855859) + offsetValue)
				{
					Strings.reader.Close();
					Strings.reader = null;
					Strings.publicKeyToken = null;
					Strings.sharedKey = null;
				}
			}
		}
		finally
		{
			Monitor.Exit(obj);
		}
		return result;
	}
}
