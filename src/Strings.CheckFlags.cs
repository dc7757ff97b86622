/*
 * The kinds of caller that the static constructor of Strings records in checkFlags.
 */
using System;

internal static partial class Strings
{
	[Flags]
	internal enum CheckFlags
	{
		RuntimeHandleCaller = 1,
		NoCaller = 2,
		ForeignCaller = 4,
		OwnCaller = 8
	}
}
