/*
 * Event arguments that carry a single text message in Info.
 */
using System;

namespace Question
{
	public class InportQuestionOverEvent : EventArgs
	{
		public string Info;
	}
}
