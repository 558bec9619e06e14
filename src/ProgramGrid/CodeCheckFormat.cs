/*
 * Code-check settings struct plus two enums, one for loop styles and one for result styles.
 */
using System.Collections.Generic;
using Solution;

namespace ProgramGrid
{
	public struct CodeCheckFormat
	{
		public string ExampleCode;
		public bool FunctionCode;
		public CheckStyle LoopCode;
		public string LoopStyle;
		/// <summary>
		/// Lists are reference types, so copies of this struct share the same list instances.
		/// </summary>
		public List<CheckStyle> MainStyle;
		public List<CheckStyle> RegExpStyle;
		public CheckStyle ConditionCode;
		public CheckStyle BranchesCode;
		public bool MainCode;
		public bool RegExpCode;
		public int ProportionCount;
		public int CodePercent;
	}
	public enum CodeLoopStyle
	{
		CLF_FOR,
		CLF_DO_WHILE,
		CLF_WHILE,
		CLF_FOR_EACH,
		/// <summary>
		/// Explicit 99 sits apart from the implicit 0 to 3 of the other members.
		/// </summary>
		CLF_LOOP_ALL = 99
	}
	public enum CodeResultStyle
	{
		CRS_PWSHELL,
		CRS_PWFILE
	}
}
