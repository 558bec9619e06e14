/*
 * Reads and writes custom exam subjects in Paper_CustomSubject for the current user, taken from
 * DataUsers.UserID. Names are stored as Rijndael ciphertext: each method that handles names builds
 * the same 128-bit Rijndael instance, encrypts names going in and decrypts them coming out. Every
 * method opens its own SqlData from the connection string and closes the reader and disposes it
 * before returning, so the calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using DataAccessLayer;
using Encryption;

namespace Question
{
	public class CustomSubject
	{
		/// <summary>
		/// Counts only rows the current user owns, not shared ones; count(*) returns one row, so
		/// hasCount is overwritten whenever the read succeeds.
		/// </summary>
		public static void GetHasCustomSubjectCount(string conString, ref int hasCount)
		{
			SqlData sqlData = new SqlData(conString);
			SqlCommand sqlCommand = new SqlCommand("select count(*) from Paper_CustomSubject where User_ID=@UID");
			sqlCommand.Parameters.Add(new SqlParameter("@UID", DataUsers.UserID));
			SqlDataReader sqlDataReader = sqlData.GetSqlDataReader(sqlCommand);
			if (sqlDataReader.Read())
			{
				hasCount = Convert.ToInt32(sqlDataReader[0]);
			}
			sqlDataReader.Close();
			sqlData.Dispose();
		}

		public static void CreateCustomSubject(string conString, ref CustomSubjectInfo csi)
		{
			Rijndael rijndael = new Rijndael(128, Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER_32BYT"));
			SqlData sqlData = new SqlData(conString);
			SqlCommand sqlCommand = new SqlCommand("select count(*) from Paper_CustomSubject where User_ID=@UID and Paper_CustomSubjectName=@PCName");
			sqlCommand.Parameters.Add(new SqlParameter("@UID", DataUsers.UserID));
			// The comparison is on ciphertext, so it finds an existing subject only when
			// encrypting the same name gives the same stored text.
			sqlCommand.Parameters.Add(new SqlParameter("@PCName", rijndael.Encrypt(csi.CSSubjectName)));
			SqlDataReader sqlDataReader = sqlData.GetSqlDataReader(sqlCommand);
			if (sqlDataReader.Read())
			{
				// A duplicate shows a message box and returns before the insert; csi is never
				// modified on either path, so it does not tell the caller whether a row was added.
				if (Convert.ToInt32(sqlDataReader[0]) > 0)
				{
					MessageBox.Show("已存在该名称的考试科目，请重新输入", "出现错误");
					sqlDataReader.Close();
					sqlData.Dispose();
					return;
				}
			}
			sqlDataReader.Close();
			SqlCommand insertCommand = new SqlCommand("insert into Paper_CustomSubject (User_ID,CS_CourseName,CS_CourseOrder,Paper_CustomSubjectName,Paper_CustomSubjectOrder,CS_EditTime) values (@UID,@CS_CName,@CS_Order,@CSName,@CSOrder,getdate())");
			insertCommand.Parameters.Add(new SqlParameter("@UID", DataUsers.UserID));
			insertCommand.Parameters.Add(new SqlParameter("@CS_CName", rijndael.Encrypt(csi.CSCourseName)));
			insertCommand.Parameters.Add(new SqlParameter("@CS_Order", csi.CSCouresOrder));
			insertCommand.Parameters.Add(new SqlParameter("@CSName", rijndael.Encrypt(csi.CSSubjectName)));
			insertCommand.Parameters.Add(new SqlParameter("@CSOrder", csi.CSSubjectOrder));
			sqlData.MyExecuteNonQuery(insertCommand);
			sqlData.Dispose();
		}

		/// <summary>
		/// Appends to csil without clearing it. Max is an int turned into text for TOP, so 5 gives
		/// "select top 5 ..." and 0 gives no rows.
		/// </summary>
		public static void GetHasCustomSubjectList(string conString, ref List<CustomSubjectInfo> csil, int Max)
		{
			Rijndael rijndael = new Rijndael(128, Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER_32BYT"));
			SqlData sqlData = new SqlData(conString);
			// Rows are the user's own plus those of users whose share to this user has not reached
			// EndTime, limited to SoftShare=1; highest subject order comes first and newest ID
			// breaks ties.
			SqlCommand sqlCommand = new SqlCommand("select top " + Convert.ToString(Max) + " * from Paper_CustomSubject where (User_ID=@UID or User_ID in (select User_ID from Paper_CustomSubject_Share where EndTime>=getdate() and ToUser_ID=@UID)) and SoftShare=1 order by Paper_CustomSubjectOrder desc,Paper_CustomSubject_ID desc");
			sqlCommand.Parameters.Add(new SqlParameter("@UID", DataUsers.UserID));
			SqlDataReader sqlDataReader = sqlData.GetSqlDataReader(sqlCommand);
			while (sqlDataReader.Read())
			{
				CustomSubjectInfo customSubjectInfo = new CustomSubjectInfo();
				// Only ID, order and name are filled; an ID outside the short range makes
				// Convert.ToInt16 throw OverflowException.
				customSubjectInfo.CSIndex = Convert.ToInt16(sqlDataReader["Paper_CustomSubject_ID"]);
				customSubjectInfo.CSSubjectOrder = Convert.ToInt32(sqlDataReader["Paper_CustomSubjectOrder"]);
				customSubjectInfo.CSSubjectName = rijndael.Decrypt(Convert.ToString(sqlDataReader["Paper_CustomSubjectName"]));
				csil.Add(customSubjectInfo);
			}
			sqlDataReader.Close();
			sqlData.Dispose();
		}

		/// <summary>
		/// Applies the same visibility rule as GetHasCustomSubjectList, so an ID the user cannot
		/// see leaves csi untouched instead of raising an error.
		/// </summary>
		public static void GetCustomSubjectInfo(string conString, short csIndex, ref CustomSubjectInfo csi)
		{
			Rijndael rijndael = new Rijndael(128, Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER_32BYT"));
			SqlData sqlData = new SqlData(conString);
			SqlCommand sqlCommand = new SqlCommand("select * from Paper_CustomSubject where (User_ID=@UID or User_ID in (select User_ID from Paper_CustomSubject_Share where EndTime>=getdate() and ToUser_ID=@UID)) and SoftShare=1 and Paper_CustomSubject_ID=@CSIndex");
			sqlCommand.Parameters.Add(new SqlParameter("@UID", DataUsers.UserID));
			sqlCommand.Parameters.Add(new SqlParameter("@CSIndex", csIndex));
			SqlDataReader sqlDataReader = sqlData.GetSqlDataReader(sqlCommand);
			if (sqlDataReader.Read())
			{
				csi.CSIndex = Convert.ToInt16(sqlDataReader["Paper_CustomSubject_ID"]);
				csi.CSSubjectOrder = Convert.ToInt32(sqlDataReader["Paper_CustomSubjectOrder"]);
				csi.CSSubjectName = rijndael.Decrypt(Convert.ToString(sqlDataReader["Paper_CustomSubjectName"]));
			}
			sqlDataReader.Close();
			sqlData.Dispose();
		}
	}
}
