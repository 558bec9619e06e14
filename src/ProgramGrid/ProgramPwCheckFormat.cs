/*
 * Like ProgramCheckFormat, but swaps the compiler check for a ProgramInput holding the input list
 * and RightAnswer.
 */
using Solution;

namespace ProgramGrid
{
	public struct ProgramPwCheckFormat
	{
		public CheckStyle ProgramResult;
		public ResultCheckFormat ResultFormat;
		public CheckStyle ProgramCode;
		public CodeCheckFormat CodeFormat;
		public ProgramInput InputFormat;
		public int ProportionCount;
	}
}
