/*
 * Result-check settings (file name, check style, proportion count, per-row entries) plus the
 * check-style enum.
 */
using System.Collections.Generic;
using Solution;

namespace ProgramGrid
{
	public struct ResultCheckFormat
	{
		public string ResultFileName;
		public ResultCheckStyle CheckStyle;
		public int ProportionCount;
		public List<ResultRow> Row;
		public string ResultFileStyle;
	}
	/// <summary>
	/// Backed by short, with values 0 to 3 and RCS_CHECK_ALL as the default.
	/// </summary>
	public enum ResultCheckStyle : short
	{
		RCS_CHECK_ALL,
		RCS_CHECK_ROW,
		RCS_CHECK_HAS,
		RCS_CHECKROW_HAS
	}
}
