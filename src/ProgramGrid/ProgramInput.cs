/*
 * Pairs a list of SingleInputFormat entries with a RightAnswer string; default instances leave
 * InputList null.
 */
using System.Collections.Generic;
using Solution;

namespace ProgramGrid
{
	public struct ProgramInput
	{
		public List<SingleInputFormat> InputList;
		public string RightAnswer;
	}
}
