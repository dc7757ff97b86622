/*
 * Computes a 64-bit value from the assembly's identity and metadata tokens and keeps it in
 * encrypted form. ComputeAssemblyHash hashes the public key token, the UTF-16 bytes of the name
 * and eight bytes interleaved from two token values. It stores the result through
 * TeaCipher.Encrypt, and later calls read it back with Decrypt. The nested token classes combine
 * metadata tokens of the nested types with HashMixer; ComputeModuleToken calls down through the
 * interface, frame, static, sealed and container variants. Each entry point returns a fixed value
 * or does nothing when the calling assembly or the frame check does not match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

[CompilerGenerated]
internal static class AssemblyHasher
{
	private sealed class ContainerTokenHash
	{
		public ContainerTokenHash()
		{
		}

		/// <summary>
		/// End of the call chain: mixes metadata tokens only and calls no other Compute method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeContainerToken()
		{
			return AssemblyHasher.HashMixer.Blend(AssemblyHasher.GetToken(typeof(AssemblyHasher.ContainerTokenHash)), AssemblyHasher.HashMixer.Mix(AssemblyHasher.GetToken(typeof(AssemblyHasher.ModuleTokenHash)), AssemblyHasher.HashMixer.Combine(AssemblyHasher.GetToken(typeof(AssemblyHasher.SealedTokenHash)), AssemblyHasher.HashMixer.Blend(AssemblyHasher.GetToken(typeof(AssemblyHasher.StaticTokenHash)), AssemblyHasher.HashMixer.Mix(AssemblyHasher.GetToken(typeof(AssemblyHasher.FrameTokenHash)), AssemblyHasher.GetToken(typeof(AssemblyHasher.InterfaceTokenHash)))))));
		}
	}

	private sealed class FrameTokenHash
	{
		public FrameTokenHash()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeFrameToken()
		{
			return AssemblyHasher.HashMixer.Combine(AssemblyHasher.HashMixer.Combine(AssemblyHasher.StaticTokenHash.ComputeStaticToken(), AssemblyHasher.HashMixer.Mix(AssemblyHasher.GetToken(typeof(AssemblyHasher.FrameTokenHash)), AssemblyHasher.SealedTokenHash.ComputeSealedToken())), AssemblyHasher.GetToken(typeof(AssemblyHasher.InterfaceTokenHash)));
		}
	}

	/// <summary>
	/// Integer mixing steps whose arithmetic wraps on overflow, so every input pair yields a
	/// result.
	/// </summary>
	private static class HashMixer
	{
		internal static int Mix(int i, int j)
		{
			return i ^ j - unchecked(-~-~-~~-~-161785410);
		}

		internal static int Combine(int i, int j)
		{
			return unchecked(i - -~~-(-~-~~-1692971045) ^ j + ~-(-~-~~-(-~~-1271301536)));
		}

		internal static int Blend(int i, int j)
		{
			return i ^ (j - unchecked(-~~-(-~-~~-1140730717)) ^ i - j);
		}
	}

	private sealed class ModuleTokenHash
	{
		public ModuleTokenHash()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeModuleToken()
		{
			return AssemblyHasher.HashMixer.Blend(AssemblyHasher.HashMixer.Combine(AssemblyHasher.GetToken(typeof(AssemblyHasher.SealedTokenHash)), AssemblyHasher.HashMixer.Blend(AssemblyHasher.GetToken(typeof(AssemblyHasher.ModuleTokenHash)), AssemblyHasher.GetToken(typeof(AssemblyHasher.FrameTokenHash)))), AssemblyHasher.InterfaceTokenHash.ComputeInterfaceToken());
		}
	}

	/// <summary>
	/// Holds one 64-bit value as two encrypted 32-bit halves. Both directions run 32 rounds that
	/// update each half in turn with shifts, XOR and a round sum that indexes a four-word key, and
	/// the key array is zeroed afterwards. The constructor stores an encrypted zero.
	/// </summary>
	private sealed class TeaCipher
	{
		private int low;

		private int high;

		internal TeaCipher()
		{
			this.Encrypt(0L);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal long Decrypt()
		{
			// Callers from another assembly, or ones failing the frame check, get a fixed value
			// instead of the stored one.
			if (Assembly.GetCallingAssembly() != typeof(AssemblyHasher.TeaCipher).Assembly)
			{
				return 2918384L;
			}
			if (!AssemblyHasher.IsTrustedCaller())
			{
				return 2918384L;
			}
			int[] array = new int[4];
			array[3] = unchecked(-~-~~-(-~~-1455243100));
			array[1] = ~unchecked(-(-~~-~-~749645931));
			array[2] = ~unchecked(-(-~~-~-~-2106496876));
			array[0] = unchecked(-~~-(-~-~~1923004838));
			int num = this.low;
			int num2 = this.high;
			int num3 = ~unchecked(-(-~-~~-~-~1640531525));
			int num4 = unchecked(-~-~-~~-~957401313);
			for (int i = 0; i != 32; i++)
			{
				num2 -= (num << 4 ^ num >> 5) + num ^ num4 + array[num4 >> 11 & 3];
				num4 -= num3;
				num -= (num2 << 4 ^ num2 >> 5) + num2 ^ num4 + array[num4 & 3];
			}
			for (int i = 0; i != 4; i++)
			{
				array[i] = 0;
			}
			// The high half fills the upper 32 bits; the low half is widened through uint so its
			// sign bit cannot set the upper bits.
			ulong num5 = (ulong)num2 << 32;
			num5 |= (uint)num;
			return (long)num5;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Encrypt(long i)
		{
			if (Assembly.GetCallingAssembly() != typeof(AssemblyHasher.TeaCipher).Assembly)
			{
				return;
			}
			if (!AssemblyHasher.IsTrustedCaller())
			{
				return;
			}
			int[] array = new int[4];
			array[1] = ~unchecked(-(-~~-~-~749645931));
			array[0] = unchecked(-~-~-~~-(-~~1923004839));
			array[2] = unchecked(-~-~~-(-~~-2106496872));
			array[3] = unchecked(-~~-~-~-~-1455243104);
			int num = ~unchecked(-~-(-~~-(-~~1640531525)));
			// Split low half first, matching how Decrypt puts the value back together.
			int num2 = (int)i;
			int num3 = (int)(i >> 32);
			int num4 = 0;
			for (int j = 0; j != 32; j++)
			{
				num2 += (num3 << 4 ^ num3 >> 5) + num3 ^ num4 + array[num4 & 3];
				num4 += num;
				num3 += (num2 << 4 ^ num2 >> 5) + num2 ^ num4 + array[num4 >> 11 & 3];
			}
			for (int j = 0; j != 4; j++)
			{
				array[j] = 0;
			}
			this.low = num2;
			this.high = num3;
		}
	}

	private sealed class SealedTokenHash
	{
		public SealedTokenHash()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeSealedToken()
		{
			return AssemblyHasher.HashMixer.Mix(AssemblyHasher.GetToken(typeof(AssemblyHasher.StaticTokenHash)), AssemblyHasher.GetToken(typeof(AssemblyHasher.ContainerTokenHash)) ^ AssemblyHasher.HashMixer.Combine(AssemblyHasher.GetToken(typeof(AssemblyHasher.SealedTokenHash)), AssemblyHasher.HashMixer.Blend(AssemblyHasher.GetToken(typeof(AssemblyHasher.InterfaceTokenHash)), AssemblyHasher.ContainerTokenHash.ComputeContainerToken())));
		}
	}

	private sealed class StaticTokenHash
	{
		public StaticTokenHash()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeStaticToken()
		{
			return unchecked(AssemblyHasher.HashMixer.Blend(AssemblyHasher.HashMixer.Mix(AssemblyHasher.SealedTokenHash.ComputeSealedToken() ^ -~~-~-~-~-527758449, AssemblyHasher.GetToken(typeof(AssemblyHasher.ContainerTokenHash))), AssemblyHasher.HashMixer.Combine(AssemblyHasher.GetToken(typeof(AssemblyHasher.ModuleTokenHash)) ^ AssemblyHasher.GetToken(typeof(AssemblyHasher.InterfaceTokenHash)), -~-~~-(-~~-2034612907))));
		}
	}

	private sealed class InterfaceTokenHash
	{
		public InterfaceTokenHash()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeInterfaceToken()
		{
			return AssemblyHasher.HashMixer.Mix(AssemblyHasher.GetToken(typeof(AssemblyHasher.InterfaceTokenHash)), AssemblyHasher.HashMixer.Blend(AssemblyHasher.HashMixer.Combine(AssemblyHasher.GetToken(typeof(AssemblyHasher.FrameTokenHash)), AssemblyHasher.GetToken(typeof(AssemblyHasher.ModuleTokenHash))), AssemblyHasher.HashMixer.Blend(AssemblyHasher.GetToken(typeof(AssemblyHasher.StaticTokenHash)) ^ ~unchecked(-(-~~-~-~279220086)), AssemblyHasher.FrameTokenHash.ComputeFrameToken())));
		}
	}

	/// <summary>
	/// Shared store for the hash, and also the lock object in ComputeAssemblyHash.
	/// </summary>
	private static AssemblyHasher.TeaCipher cipher = new AssemblyHasher.TeaCipher();

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long ComputeAssemblyHash()
	{
		if (Assembly.GetCallingAssembly() != typeof(AssemblyHasher).Assembly || !AssemblyHasher.IsTrustedCaller())
		{
			return 0L;
		}
		object obj;
		Monitor.Enter(obj = AssemblyHasher.cipher);
		long result;
		try
		{
			long num = AssemblyHasher.cipher.Decrypt();
			// A zero from Decrypt is taken as no stored hash, so the hash is computed now and
			// encrypted into cipher.
			if (num == 0L)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				List<byte> list = new List<byte>();
				AssemblyName name;
				try
				{
					name = executingAssembly.GetName();
				}
				catch
				{
					name = new AssemblyName(executingAssembly.FullName);
				}
				byte[] array = name.GetPublicKeyToken();
				if (array != null && array.Length == 0)
				{
					array = null;
				}
				if (array != null)
				{
					list.AddRange(array);
				}
				list.AddRange(Encoding.Unicode.GetBytes(name.Name));
				int num2 = AssemblyHasher.GetToken(typeof(AssemblyHasher));
				int num3 = AssemblyHasher.ModuleTokenHash.ComputeModuleToken();
				// The two tokens' bytes are interleaved in a fixed order; any change alters the
				// hash and every key built from it.
				list.Add((byte)(num2 >> 24));
				list.Add((byte)(num3 >> 16));
				list.Add((byte)(num2 >> 8));
				list.Add((byte)num3);
				list.Add((byte)(num2 >> 16));
				list.Add((byte)(num3 >> 8));
				list.Add((byte)num2);
				list.Add((byte)(num3 >> 24));
				int count = list.Count;
				ulong num4 = 0uL;
				for (int i = 0; i != count; i++)
				{
					// Each byte is added, spread up by shifting left 20 and folded back by
					// shifting right 12: a lone byte 1 gives 0x100001, then 0x100101; each list
					// entry is zeroed after use.
					num4 += (ulong)list[i];
					num4 += num4 << 20;
					num4 ^= num4 >> 12;
					list[i] = 0;
				}
				num4 += num4 << 6;
				num4 ^= num4 >> 22;
				num4 += num4 << 30;
				num = (long)num4;
				num ^= -6956639364905180667L;
				AssemblyHasher.cipher.Encrypt(num);
			}
			result = num;
		}
		finally
		{
			Monitor.Exit(obj);
		}
		return result;
	}

	/// <summary>
	/// NoInlining here and on the callers keeps the stack depth fixed, which CheckCallingFrame
	/// relies on.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsTrustedCaller()
	{
		return AssemblyHasher.CheckCallingFrame();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool CheckCallingFrame()
	{
		StackTrace stackTrace = new StackTrace();
		// Frame 3 skips this method, IsTrustedCaller and the method that called it, landing on
		// that method's caller, which must be declared in this assembly and not be
		// RuntimeMethodHandle.
		StackFrame frame = stackTrace.GetFrame(3);
		MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
		Type type = (methodBase == null) ? null : methodBase.DeclaringType;
		return type != typeof(RuntimeMethodHandle) && type != null && type.Assembly == typeof(AssemblyHasher).Assembly;
	}

	private static int GetToken(Type i)
	{
		// Metadata tokens follow the type's row in the assembly metadata, so the hashes depend on
		// that layout.
		return i.MetadataToken;
	}
}
