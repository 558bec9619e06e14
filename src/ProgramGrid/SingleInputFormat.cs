/*
 * One entry of ProgramInput.InputList; both notIgnore flags default to false.
 */
using Solution;

namespace ProgramGrid
{
	public struct SingleInputFormat
	{
		public int Num;
		public string inputContent;
		public int Score;
		public PywInputType inputType;
		public bool notIgnoreMidScpace;
		public bool notIgnoreSideScpace;
	}
}
