/*
 * One entry of ResultCheckFormat.Row: row number, content, scale and numeric precision.
 */
using Solution;

namespace ProgramGrid
{
	public struct ResultRow
	{
		public int RowNumber;
		public string Content;
		public int Scale;
		public int NumberPrecision;
	}
}
