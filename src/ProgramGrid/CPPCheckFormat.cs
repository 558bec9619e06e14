/*
 * Value-type record bundling compiler, result and code check settings with a proportion count and
 * a ResultFunction string.
 */
using Solution;

namespace ProgramGrid
{
	public struct CPPCheckFormat
	{
		public CheckStyle ProgramCompiler;
		public CheckStyle ProgramResult;
		public ResultCheckFormat ResultFormat;
		public CheckStyle ProgramCode;
		public CodeCheckFormat CodeFormat;
		public int ProportionCount;
		public string ResultFunction;
	}
}
