/*
 * Reads and writes objects by reflection, one table per class named after the type, with one
 * column per public instance field whose type Columns accepts. GetAll loads every row into new
 * objects and Where filters that list in memory. Insert, Update and Delete build parameterized
 * statements from the same field list and hand them to Execute, which opens its own connection and
 * transaction for each call. ConString must be set before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace DataAccessLayer
{
    /// <summary>
    /// 数据类的存取：一个数据类对应同名的表，其公共字段为表的列
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// 数据库连接字符串，由接收 infoDBConString 的构造函数交来
        /// </summary>
        public static string ConString;

        /// <summary>
        /// 表中所有的对象
        /// </summary>
        public static List<T> GetAll<T>() where T : class, new()
        {
            List<T> list = new List<T>();
            using (SqlConnection conn = new SqlConnection(ConString))
            using (SqlCommand cmd = new SqlCommand("select * from [" + typeof(T).Name + "]", conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T o = new T();
                        foreach (FieldInfo f in Columns(typeof(T)))
                        {
                            // The indexer throws if the table lacks a column named like an
                            // accepted field, so every such field needs its column.
                            object v = reader[f.Name];
                            if (v == DBNull.Value) continue;
                            // Enum fields are rebuilt from the stored number with Enum.ToObject
                            // because Convert.ChangeType does not convert to enum types. Other
                            // values go through ChangeType, e.g. a stored int into a long field. A
                            // NULL, skipped just above, leaves the field as the constructor set
                            // it.
                            f.SetValue(o, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, v) : Convert.ChangeType(v, f.FieldType));
                        }
                        list.Add(o);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 满足条件的对象
        /// </summary>
        public static List<T> Where<T>(Func<T, bool> predicate) where T : class, new()
        {
            return GetAll<T>().Where(predicate).ToList();
        }

        /// <summary>
        /// 存入一个对象，ID 为空时给它新的 ID（newID 为 false 时保留空 ID）；表中已有此 ID 时替换那一行（删除与插入在同一事务中）
        /// </summary>
        public static T Insert<T>(T o, bool newID = true) where T : class
        {
            FieldInfo id = typeof(T).GetField("ID");
            // Only an empty Guid or a null or empty string ID is replaced; an ID of any other
            // type, or any ID already set, is kept.
            if (newID && id != null && id.FieldType == typeof(Guid) && (Guid)id.GetValue(o) == Guid.Empty)
                id.SetValue(o, Guid.NewGuid());
            else if (newID && id != null && id.FieldType == typeof(string) && string.IsNullOrEmpty((string)id.GetValue(o)))
                id.SetValue(o, Guid.NewGuid().ToString());

            List<FieldInfo> fields = Columns(typeof(T));
            string sql = "insert into [" + typeof(T).Name + "] (" + string.Join(",", fields.Select(f => "[" + f.Name + "]")) + ") values ("
                         + string.Join(",", fields.Select(f => "@" + f.Name)) + ")";
            // With an ID field the batch deletes any row with that ID before inserting, so an
            // existing row is replaced and a new one is simply added.
            if (id != null) sql = "delete from [" + typeof(T).Name + "] where ID=@ID;" + sql;
            Execute(sql, fields, o);
            return o;
        }

        /// <summary>
        /// 按 ID 更新一个对象
        /// </summary>
        public static T Update<T>(T o) where T : class
        {
            List<FieldInfo> fields = Columns(typeof(T));
            // ID is left out of the set list but stays in fields, so Execute still binds @ID for
            // the where clause.
            string sql = "update [" + typeof(T).Name + "] set " + string.Join(",", fields.Where(f => f.Name != "ID").Select(f => "[" + f.Name + "]=@" + f.Name))
                         + " where ID=@ID";
            Execute(sql, fields, o);
            return o;
        }

        /// <summary>
        /// 按 ID 删除一个对象
        /// </summary>
        public static void Delete<T>(T o) where T : class
        {
            FieldInfo id = typeof(T).GetField("ID");
            Execute("delete from [" + typeof(T).Name + "] where ID=@ID", new List<FieldInfo> { id }, o);
        }

        private static void Execute(string sql, List<FieldInfo> fields, object o)
        {
            using (SqlConnection conn = new SqlConnection(ConString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                foreach (FieldInfo f in fields)
                {
                    object v = f.GetValue(o);
                    // 未设置的日期与字符串存为 NULL
                    if (v == null || (v is DateTime && (DateTime)v == DateTime.MinValue)) v = DBNull.Value;
                    else if (f.FieldType.IsEnum) v = Convert.ToInt32(v);
                    // Storing DateTime.MinValue as NULL pairs with GetAll skipping NULLs, so such
                    // a field reads back as MinValue again; enums go in as their int value.
                    cmd.Parameters.AddWithValue("@" + f.Name, v);
                }
                conn.Open();
                // The transaction is committed only after ExecuteNonQuery returns. If it throws,
                // disposing the uncommitted transaction rolls it back, so Insert's delete is
                // undone together with its insert.
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    cmd.Transaction = tx;
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                }
            }
        }

        // 可存为列的公共字段
        private static List<FieldInfo> Columns(Type t)
        {
            return t.GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string) || f.FieldType == typeof(Guid)
                                || f.FieldType == typeof(DateTime) || f.FieldType == typeof(decimal) || f.FieldType == typeof(byte[]))
                    .ToList();
        }
    }

    /// <summary>
    /// 数据对象的复制
    /// </summary>
    public static class CloneExtensions
    {
        /// <summary>
        /// MemberwiseClone is protected, so it is called through reflection; the copy is shallow
        /// and shares arrays and other references with the original.
        /// </summary>
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// 对象的副本
        /// </summary>
        public static T Clone<T>(this T o) where T : class
        {
            return (T)memberwiseClone.Invoke(o, null);
        }

        /// <summary>
        /// 把对象的公共字段复制到 target，返回 target
        /// </summary>
        public static T CloneTo<T>(this T o, T target) where T : class
        {
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                f.SetValue(target, f.GetValue(o));
            return target;
        }

        /// <summary>
        /// 设置字典（节、组、键、值）的副本，不与原字典共享
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> Clone(this Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic)
        {
            return dic.ToDictionary(s => s.Key, s => s.Value.ToDictionary(g => g.Key, g => new Dictionary<string, string>(g.Value)));
        }
    }
}
