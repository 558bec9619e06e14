using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using DataAccessLayer;
using Encryption;

namespace Question
{
	public class QuestionClassification
	{
		private string myConnectionString;

		private Guid SuperBase;

		public Guid SuperBaseID => default(Guid);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuestionClassification(string examString)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddClass(ref ClassificationInfoStruct cis)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddLGClass(ref ClassificationInfoStruct cis)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetBaseClass(QuestionGroupType qGroup, Guid user, bool isAdmin, int type, ref List<ClassificationInfoStruct> cisl)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetBaseClass(int qcGroup, Guid user, bool isAdmin, int type, ref List<ClassificationInfoStruct> cisl)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetClassName(Guid cID, ref string Name)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetClass(ref List<ClassificationInfoStruct> cisl, Guid user, bool isAdmin, Guid parentID)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Guid GetParentID(Guid classID)
		{
			return default(Guid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateClassName(Guid classID, string name, bool isPrivate)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateClassParent(Guid classID, Guid newParentID)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteClass(Guid classID)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenClass(int group)
		{
		}
	}
}
