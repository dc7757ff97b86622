/// <summary>
/// Five representations, Raw through Date16, valued 0 to 4 in declaration order.
/// </summary>
internal enum DateFormat
{
	Raw = 0,
	Integer = 1,
	String = 2,
	Date14 = 3,
	Date16 = 4
}
