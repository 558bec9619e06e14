/*
 * Maintains a tree of classification nodes in the ClassificationInfoStruct table, with each row
 * pointing to its parent through parentID. Top-level nodes use SuperBase, which stays Guid.Empty,
 * as their parent. Reads build a parameterised command with VisibleClasses or ClassCommand, and
 * ReadClasses turns the rows into ClassificationInfoStruct values; writes go through Execute. Each
 * query opens and disposes its own SqlData, so no connection state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataAccessLayer;
using Encryption;

namespace Question
{
	public class QuestionClassification
	{
		private string myConnectionString;

		/// <summary>
		/// Set to Guid.Empty in the constructor and never reassigned here, so it is the parentID
		/// value that marks a root node.
		/// </summary>
		private Guid SuperBase;

		public Guid SuperBaseID => SuperBase;

		public QuestionClassification(string examString)
		{
			myConnectionString = examString;
			SuperBase = Guid.Empty;
		}

		/// <summary>
		/// A missing ID and creation time are filled in before the insert. Because cis is passed by
		/// ref, the caller gets the generated classID back. A null creater is written as DBNull.
		/// </summary>
		public void AddClass(ref ClassificationInfoStruct cis)
		{
			if (cis.classID == Guid.Empty)
			{
				cis.classID = Guid.NewGuid();
			}
			if (cis.cTime == default(DateTime))
			{
				cis.cTime = DateTime.Now;
			}
			SqlCommand sqlCommand = new SqlCommand("insert into ClassificationInfoStruct (classID,name,parentID,qGroup,qcGroup,cTime,isPrivate,nodeowner,creater,type) values (@ID,@Name,@Parent,@QGroup,@QCGroup,@CTime,@Private,@Owner,@Creater,@Type)");
			sqlCommand.Parameters.Add(new SqlParameter("@ID", cis.classID));
			sqlCommand.Parameters.Add(new SqlParameter("@Name", cis.name));
			sqlCommand.Parameters.Add(new SqlParameter("@Parent", cis.parentID));
			sqlCommand.Parameters.Add(new SqlParameter("@QGroup", (short)cis.qGroup));
			sqlCommand.Parameters.Add(new SqlParameter("@QCGroup", cis.qcGroup));
			sqlCommand.Parameters.Add(new SqlParameter("@CTime", cis.cTime));
			sqlCommand.Parameters.Add(new SqlParameter("@Private", cis.isPrivate));
			sqlCommand.Parameters.Add(new SqlParameter("@Owner", cis.nodeowner));
			sqlCommand.Parameters.Add(new SqlParameter("@Creater", (object)cis.creater ?? DBNull.Value));
			sqlCommand.Parameters.Add(new SqlParameter("@Type", cis.type));
			Execute(sqlCommand);
		}

		/// <summary>
		/// Overwrites any parentID the caller set, which makes the node a root.
		/// </summary>
		public void AddLGClass(ref ClassificationInfoStruct cis)
		{
			cis.parentID = SuperBase;
			AddClass(ref cis);
		}

		/// <summary>
		/// This overload filters on qGroup and the other on qcGroup. Both return only root nodes
		/// and append to cisl without clearing it.
		/// </summary>
		public void GetBaseClass(QuestionGroupType qGroup, Guid user, bool isAdmin, int type, ref List<ClassificationInfoStruct> cisl)
		{
			SqlCommand sqlCommand = VisibleClasses("parentID=@Parent and qGroup=@Group and type=@Type", user, isAdmin);
			sqlCommand.Parameters.Add(new SqlParameter("@Parent", SuperBase));
			sqlCommand.Parameters.Add(new SqlParameter("@Group", (short)qGroup));
			sqlCommand.Parameters.Add(new SqlParameter("@Type", type));
			ReadClasses(sqlCommand, cisl);
		}

		public void GetBaseClass(int qcGroup, Guid user, bool isAdmin, int type, ref List<ClassificationInfoStruct> cisl)
		{
			SqlCommand sqlCommand = VisibleClasses("parentID=@Parent and qcGroup=@Group and type=@Type", user, isAdmin);
			sqlCommand.Parameters.Add(new SqlParameter("@Parent", SuperBase));
			sqlCommand.Parameters.Add(new SqlParameter("@Group", qcGroup));
			sqlCommand.Parameters.Add(new SqlParameter("@Type", type));
			ReadClasses(sqlCommand, cisl);
		}

		/// <summary>
		/// Name keeps its passed-in value when no node has that ID; no visibility filter is
		/// applied.
		/// </summary>
		public void GetClassName(Guid cID, ref string Name)
		{
			List<ClassificationInfoStruct> cisl = new List<ClassificationInfoStruct>();
			ReadClasses(ClassCommand("select * from ClassificationInfoStruct where classID=@ID", cID), cisl);
			if (cisl.Count > 0)
			{
				Name = cisl[0].name;
			}
		}

		public void GetClass(ref List<ClassificationInfoStruct> cisl, Guid user, bool isAdmin, Guid parentID)
		{
			SqlCommand sqlCommand = VisibleClasses("parentID=@Parent", user, isAdmin);
			sqlCommand.Parameters.Add(new SqlParameter("@Parent", parentID));
			ReadClasses(sqlCommand, cisl);
		}

		public Guid GetParentID(Guid classID)
		{
			List<ClassificationInfoStruct> cisl = new List<ClassificationInfoStruct>();
			ReadClasses(ClassCommand("select * from ClassificationInfoStruct where classID=@ID", classID), cisl);
			// A missing node yields Guid.Empty, which equals SuperBase, so a missing ID looks the
			// same as a root node.
			return cisl.Count > 0 ? cisl[0].parentID : default(Guid);
		}

		public void UpdateClassName(Guid classID, string name, bool isPrivate)
		{
			SqlCommand sqlCommand = ClassCommand("update ClassificationInfoStruct set name=@Name, isPrivate=@Private where classID=@ID", classID);
			sqlCommand.Parameters.Add(new SqlParameter("@Name", name));
			sqlCommand.Parameters.Add(new SqlParameter("@Private", isPrivate));
			Execute(sqlCommand);
		}

		public void UpdateClassParent(Guid classID, Guid newParentID)
		{
			SqlCommand sqlCommand = ClassCommand("update ClassificationInfoStruct set parentID=@Parent where classID=@ID", classID);
			sqlCommand.Parameters.Add(new SqlParameter("@Parent", newParentID));
			Execute(sqlCommand);
		}

		/// <summary>
		/// Deletes depth-first. For A with child B with child C, it reads B, recurses to read C,
		/// deletes C, then B, then A, so no row is removed while it still has children in the
		/// table.
		/// </summary>
		public void DeleteClass(Guid classID)
		{
			List<ClassificationInfoStruct> children = new List<ClassificationInfoStruct>();
			ReadClasses(ClassCommand("select * from ClassificationInfoStruct where parentID=@ID", classID), children);
			foreach (ClassificationInfoStruct child in children)
			{
				DeleteClass(child.classID);
			}
			Execute(ClassCommand("delete from ClassificationInfoStruct where classID=@ID", classID));
		}

		/// <summary>
		///     条件下的分类：公开的，或属于 user 的，管理员可见全部
		/// </summary>
		private static SqlCommand VisibleClasses(string condition, Guid user, bool isAdmin)
		{
			// condition is pasted into the SQL text, so callers pass only fixed clauses and bind
			// values as parameters. Private nodes pass only for their owner or when isAdmin is
			// true; results sort by creation time, then name.
			SqlCommand sqlCommand = new SqlCommand("select * from ClassificationInfoStruct where " + condition + " and (isPrivate=0 or nodeowner=@User or @Admin=1) order by cTime,name");
			sqlCommand.Parameters.Add(new SqlParameter("@User", user));
			sqlCommand.Parameters.Add(new SqlParameter("@Admin", isAdmin));
			return sqlCommand;
		}

		private static SqlCommand ClassCommand(string text, Guid classID)
		{
			SqlCommand sqlCommand = new SqlCommand(text);
			sqlCommand.Parameters.Add(new SqlParameter("@ID", classID));
			return sqlCommand;
		}

		/// <summary>
		/// Appends rather than replaces. classID, parentID and nodeowner are cast straight to Guid,
		/// so a NULL in any of them throws InvalidCastException; creater uses as string and comes
		/// back null for DBNull.
		/// </summary>
		private void ReadClasses(SqlCommand sqlCommand, List<ClassificationInfoStruct> cisl)
		{
			SqlData sqlData = new SqlData(myConnectionString);
			SqlDataReader sqlDataReader = sqlData.GetSqlDataReader(sqlCommand);
			while (sqlDataReader.Read())
			{
				cisl.Add(new ClassificationInfoStruct
				{
					classID = (Guid)sqlDataReader["classID"],
					name = Convert.ToString(sqlDataReader["name"]),
					parentID = (Guid)sqlDataReader["parentID"],
					qGroup = (QuestionGroupType)Convert.ToInt16(sqlDataReader["qGroup"]),
					qcGroup = Convert.ToInt32(sqlDataReader["qcGroup"]),
					cTime = Convert.ToDateTime(sqlDataReader["cTime"]),
					isPrivate = Convert.ToBoolean(sqlDataReader["isPrivate"]),
					nodeowner = (Guid)sqlDataReader["nodeowner"],
					creater = sqlDataReader["creater"] as string,
					type = Convert.ToInt32(sqlDataReader["type"])
				});
			}
			sqlDataReader.Close();
			sqlData.Dispose();
		}

		private void Execute(SqlCommand sqlCommand)
		{
			SqlData sqlData = new SqlData(myConnectionString);
			sqlData.MyExecuteNonQuery(sqlCommand);
			sqlData.Dispose();
		}

		/// <summary>
		/// Makes every node of the given qcGroup public, whatever its owner.
		/// </summary>
		public void OpenClass(int group)
		{
			SqlCommand sqlCommand = new SqlCommand("update ClassificationInfoStruct set isPrivate=0 where qcGroup=@Group");
			sqlCommand.Parameters.Add(new SqlParameter("@Group", group));
			Execute(sqlCommand);
		}
	}
}
