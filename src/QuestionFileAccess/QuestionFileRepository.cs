using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using DataAccessLayer;
using Question;

namespace QuestionFileAccess
{
	internal class QuestionFileRepository
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void LoadQuestionFiles(Guid classId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void LoadAllQuestionFiles(ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetQuestionFilesByClass(Guid classId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool HasColumn(SqlDataReader reader, string columnName)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetQuestionFilesForUser(Guid userId, ref List<QuestionFileInfo> files, ref SqlData sqlData)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillQuestionFileIds(ref List<Guid> fileIds, ref SqlData sqlData)
		{
		}
	}
}
