using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.Sqlite;

/// <summary>
/// One class is one table: the table is named after T and its columns after T's public fields.
/// A column that T does not hold is looked up in T's nested attribute objects (baseAttr,
/// baseAttr.extAttr ...). Enums and bools are stored as ints. All reads and writes go through
/// DbManagerEx's current database.
/// </summary>
public class DbObjectBase<T> where T : new()
{
    public static string TableName
    {
        get { return typeof(T).Name; }
    }

    /// <summary>
    /// Every row; isClose closes the connection after the read.
    /// </summary>
    public static List<T> ReadAll(bool isClose)
    {
        List<T> list = Select(null);
        DbManagerEx.CloseIf(isClose);
        return list;
    }

    public static T GetDbObjectById(int id, bool isClose)
    {
        T obj = SelectOne("id = @p0", id);
        DbManagerEx.CloseIf(isClose);
        return obj;
    }

    /// <summary>
    /// The rows that match where (all rows when null); values go in as @p0, @p1 ...
    /// </summary>
    public static List<T> Select(string where, params object[] args)
    {
        return Query("SELECT * FROM " + TableName + (where == null ? string.Empty : " WHERE " + where), args);
    }

    /// <summary>
    /// Any SELECT, its columns read into new T objects by name (a later column of the same name wins).
    /// </summary>
    public static List<T> Query(string sql, params object[] args)
    {
        List<T> list = new List<T>();
        using (SqliteDataReader reader = DbManagerEx.GetInstance().Query(sql, args))
        {
            while (reader.Read())
            {
                T obj = new T();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    SetValue(obj, reader.GetName(i), reader.GetValue(i));
                }
                list.Add(obj);
            }
        }
        return list;
    }

    public static T SelectOne(string where, params object[] args)
    {
        List<T> list = Select(where, args);
        return list.Count > 0 ? list[0] : default(T);
    }

    /// <summary>
    /// The row for a floor: the one whose column is the highest not above the floor, else the
    /// lowest. cond (or null) narrows the rows; args[0] is the floor (@p0).
    /// </summary>
    public static T SelectByFloor(string column, string cond, params object[] args)
    {
        string and = cond == null ? string.Empty : cond + " AND ";
        T obj = SelectOne(and + column + " <= @p0 ORDER BY " + column + " DESC LIMIT 1", args);
        if (obj == null)
        {
            obj = SelectOne((cond ?? "1") + " ORDER BY " + column + " LIMIT 1", args);
        }
        return obj;
    }

    /// <summary>
    /// Every row, by the value of its key field (later rows win).
    /// </summary>
    public static Dictionary<K, T> ReadMap<K>(string keyField)
    {
        Dictionary<K, T> map = new Dictionary<K, T>();
        foreach (T obj in Select(null))
        {
            map[(K)GetValue(obj, keyField)] = obj;
        }
        return map;
    }

    /// <summary>
    /// The ints of a comma separated list (none for null or empty).
    /// </summary>
    public static List<int> ParseIds(string csv)
    {
        List<int> ids = new List<int>();
        if (!string.IsNullOrEmpty(csv))
        {
            foreach (string id in csv.Split(','))
            {
                ids.Add(int.Parse(id.Trim()));
            }
        }
        return ids;
    }

    public static int Execute(string sql, params object[] args)
    {
        return DbManagerEx.GetInstance().Execute(sql, args);
    }

    /// <summary>
    /// Writes the named fields of obj into the row whose key column equals obj's key field.
    /// </summary>
    public static void Update(T obj, string key, params string[] fields)
    {
        object[] args = new object[fields.Length + 1];
        string set = string.Empty;
        for (int i = 0; i < fields.Length; i++)
        {
            set += (i > 0 ? ", " : string.Empty) + fields[i] + " = @p" + i;
            args[i] = GetValue(obj, fields[i]);
        }
        args[fields.Length] = GetValue(obj, key);
        Execute("UPDATE " + TableName + " SET " + set + " WHERE " + key + " = @p" + fields.Length, args);
    }

    /// <summary>
    /// Inserts the named fields of obj as a new row and returns its rowid.
    /// </summary>
    public static int Insert(T obj, params string[] fields)
    {
        Write("INSERT", obj, fields);
        return Convert.ToInt32(DbManagerEx.GetInstance().Scalar("SELECT last_insert_rowid()"));
    }

    /// <summary>
    /// Inserts obj's named fields, replacing the row with the same primary key.
    /// </summary>
    public static void Replace(T obj, params string[] fields)
    {
        Write("INSERT OR REPLACE", obj, fields);
    }

    protected static void Write(string verb, T obj, string[] fields)
    {
        object[] args = new object[fields.Length];
        string values = string.Empty;
        for (int i = 0; i < fields.Length; i++)
        {
            values += (i > 0 ? ", @p" : "@p") + i;
            args[i] = GetValue(obj, fields[i]);
        }
        Execute(verb + " INTO " + TableName + " (" + string.Join(", ", fields) + ") VALUES (" + values + ")", args);
    }

    /// <summary>
    /// The row whose key column holds val; a missing row is first inserted with the table's
    /// column defaults.
    /// </summary>
    public static T GetOrCreate(string key, object val)
    {
        T obj = SelectOne(key + " = @p0", val);
        if (obj == null)
        {
            Execute("INSERT INTO " + TableName + " (" + key + ") VALUES (@p0)", val);
            obj = SelectOne(key + " = @p0", val);
        }
        return obj;
    }

    protected void UpdateRow(string key, params string[] fields)
    {
        Update((T)(object)this, key, fields);
    }

    /// <summary>
    /// The object that holds the field name: obj itself or one of its nested attribute objects.
    /// </summary>
    protected static object FindOwner(object obj, string name, out FieldInfo field, int depth = 0)
    {
        field = obj.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
        if (field != null || depth >= 2)
        {
            return field != null ? obj : null;
        }
        foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            if (!t.IsClass || t == typeof(string) || typeof(IEnumerable).IsAssignableFrom(t)
                || typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                continue;
            }
            object inner = f.GetValue(obj);
            object owner = inner == null ? null : FindOwner(inner, name, out field, depth + 1);
            if (owner != null)
            {
                return owner;
            }
        }
        field = null;
        return null;
    }

    protected static void SetValue(object obj, string name, object val)
    {
        FieldInfo field;
        object owner = FindOwner(obj, name, out field);
        if (owner == null)
        {
            return;
        }
        Type t = field.FieldType;
        if (val == null || val is DBNull)
        {
            val = t.IsValueType ? Activator.CreateInstance(t) : null;
        }
        else if (t.IsEnum)
        {
            val = Enum.ToObject(t, Convert.ToInt32(val));
        }
        else if (t == typeof(bool))
        {
            val = Convert.ToInt64(val) != 0;
        }
        else
        {
            val = Convert.ChangeType(val, t);
        }
        field.SetValue(owner, val);
    }

    protected static object GetValue(object obj, string name)
    {
        FieldInfo field;
        object owner = FindOwner(obj, name, out field);
        return owner == null ? null : field.GetValue(owner);
    }
}
