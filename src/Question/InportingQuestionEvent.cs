/*
 * Event arguments that carry an integer index and a text message.
 */
using System;

namespace Question
{
	public class InportingQuestionEvent : EventArgs
	{
		public int InportingQuestionIndex;

		public string InportingInfo;
	}
}
