/// <summary>
/// Delegate type for an operation on two uint arrays, each passed with its length, returning a
/// uint.
/// </summary>
internal delegate uint ArrayOperation(uint[] left, uint leftLength, uint[] right, uint rightLength);
