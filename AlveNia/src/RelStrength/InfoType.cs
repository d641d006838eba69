/*
 * Internal enum with three values: Inc, Dec and Err.
 */
namespace AlveNia.RelStrength
{
	internal enum InfoType
	{
		Inc,
		Dec,
		Err
	}
}
