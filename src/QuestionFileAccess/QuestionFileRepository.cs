/*
 * Static helpers that take question file lists and a SqlData by ref. Every method body is empty
 * and leaves its ref arguments as they were, and HasColumn reports true for any reader and column
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataAccessLayer;
using Question;

namespace QuestionFileAccess
{
	internal class QuestionFileRepository
	{
		private static void LoadQuestionFiles(Guid classId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		private static void LoadAllQuestionFiles(ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		public static void GetQuestionFilesByClass(Guid classId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		private static bool HasColumn(SqlDataReader reader, string columnName)
		{
			return true;
		}

		public static void GetQuestionFilesForUser(Guid userId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		public static void FillQuestionFileIds(ref List<Guid> fileIds, ref SqlData sqlData)
		{
		}
	}
}
