/*
 * Value-type triple of a code string, a check flag and an integer scale.
 */
using Solution;

namespace ProgramGrid
{
	public struct CheckStyle
	{
		public string Code;
		public bool Check;
		public int Scale;
	}
}
