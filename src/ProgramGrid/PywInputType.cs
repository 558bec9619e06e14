/*
 * Two-value enum typing each SingleInputFormat entry; FILE_SHELL is the default 0.
 */
using Solution;

namespace ProgramGrid
{
	public enum PywInputType
	{
		FILE_SHELL,
		FILE_FILE
	}
}
