/*
 * Event arguments that carry a single integer in QuestionCount.
 */
using System;

namespace Question
{
	public class BeforeInportQuestionEvent : EventArgs
	{
		public int QuestionCount;
	}
}
