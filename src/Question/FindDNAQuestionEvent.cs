/*
 * Event arguments holding a DataTable in findDT and a bool in goON.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using DataAccessLayer;
using Encryption;

namespace Question
{
	public class FindDNAQuestionEvent : EventArgs
	{
		public System.Data.DataTable findDT;

		public bool goON;
	}
}
