/*
 * Reads and writes one binary value per short type key in the HRI_Individuation table through the
 * Connections helper. Each call builds and opens its own connection from the given string and
 * closes it in a finally block, so it closes even when a statement throws. Writing is a two-step
 * upsert, where a select on IV_Type decides between UPDATE and INSERT.
 */
using DataAccessLayer;

namespace Individuation
{
    public class VALRELIOIndividuation
    {
        // get the stored data of a type
        public static void GetIndividuation(string conString, short ivType, ref byte[] ivData)
        {
            Connections conn = new Connections(conString);
            string Sql = string.Empty;
            Sql += "      SELECT      HRI_Individuation.IV_Data";
            Sql += "      FROM        HRI_Individuation";
            Sql += "      WHERE       HRI_Individuation.IV_Type = @IV_TYPE";
            conn.open();
            try
            {
                conn.CmdParameters.Add("@IV_TYPE", ivType);
                System.Data.DataTable dt = conn.GetDataTable(Sql);
                // Only the first matching row is read; with no row, or a value that is not a byte
                // array such as DBNull, ivData becomes null.
                ivData = dt.Rows.Count != 0 ? dt.Rows[0]["IV_Data"] as byte[] : null;
            }
            finally
            {
                conn.close();
            }
        }

        // store the data of a type
        public static void SetIndividuation(string conString, short ivType, ref byte[] ivData)
        {
            Connections conn = new Connections(conString);
            string Sql = string.Empty;

            Sql += "      SELECT      HRI_Individuation.IV_Type";
            Sql += "      FROM        HRI_Individuation";
            Sql += "      WHERE       HRI_Individuation.IV_Type = @IV_TYPE";

            conn.open();
            try
            {
                conn.CmdParameters.Add("@IV_TYPE", ivType);
                // A non-empty result means the type already has a row that can be overwritten,
                // otherwise a new row is added.
                if (conn.GetDataTable(Sql).Rows.Count != 0)
                {
                    Sql = " UPDATE       HRI_Individuation";
                    Sql += "    SET      HRI_Individuation.IV_Data = @IV_DATA ";
                    Sql += "    WHERE    HRI_Individuation.IV_Type = @IV_TYPE ";
                    conn.SqlText = Sql;
                    // The parameter list left from the select is cleared and the type added again
                    // with the data, so @IV_TYPE is not added twice.
                    conn.CmdParameters.Clear();
                    conn.CmdParameters.Add("@IV_TYPE", ivType);
                    conn.CmdParameters.Add("@IV_DATA", ivData);
                    conn.exec();
                }
                else
                {
                    Sql = " INSERT INTO   HRI_Individuation ";
                    // With no column list, values fill the table's columns in order: type first,
                    // then data.
                    Sql += "        VALUES    (@IV_TYPE, @IV_DATA)";
                    conn.SqlText = Sql;
                    conn.CmdParameters.Clear();
                    conn.CmdParameters.Add("@IV_TYPE", ivType);
                    conn.CmdParameters.Add("@IV_DATA", ivData);
                    conn.exec();
                }
            }
            finally
            {
                conn.close();
            }
        }
    }
}
