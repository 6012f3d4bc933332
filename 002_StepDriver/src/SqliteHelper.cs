/*
 * Wraps access to an SQLite database file given by path. BindingTable and UpdateTable form a pair:
 * the adapter filled by the first comes back through ref and must be passed to the second to write
 * edits. The three Create methods drop a table, recreate it and fill it from ModbusBase model
 * lists inside one transaction each. The GetTable overloads return detached snapshots from SQL
 * built by joining strings. Each call builds its own connection from "Data
 * Source=<path>;Version=3;".
 */
using StepDriver.Comm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace StepDriver
{
    /// <summary>
    /// SQL辅助类
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Fill opens the closed connection itself and closes it afterwards. The filter drops rows
        /// whose two lowest Rank bits are both set: Rank 3 or 7 is left out, while 1, 2 or 4 stay.
        /// </summary>
        public static DataTable BindingTable(string dbPath, string tableName, ref SQLiteDataAdapter da)
        {
            DataTable dt = null;

            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection myconn= new SQLiteConnection(connStr);

            string sql = $"select * from {tableName} where (Rank & 3) <> 3";
            SQLiteCommand cmd = new SQLiteCommand(sql, myconn);
            // The adapter goes back to the caller so UpdateTable can reuse its select command to
            // derive the UPDATE statement.
            da = new SQLiteDataAdapter(cmd);
            dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Needs the adapter that BindingTable returned for the same table. The command builder
        /// derives UPDATE from its select, which works because the tables made here have ID as
        /// primary key. Returns the number of rows written.
        /// </summary>
        public static int UpdateTable(DataTable dt, ref SQLiteDataAdapter da)
        {
            SQLiteCommandBuilder cb = new SQLiteCommandBuilder(da);
            da.UpdateCommand = cb.GetUpdateCommand();

            return da.Update(dt);
        }

        /// <summary>
        /// Returns the affected row count, and the using block disposes the connection even when
        /// the command throws.
        /// </summary>
        public static int ExecuteNonQuery(string dbPath,string sql)
        {
            var connStr = $"Data Source={dbPath};Version=3;";
            using (SQLiteConnection myconn = new SQLiteConnection(connStr))
            {
                myconn.Open();
                SQLiteCommand mycmd = new SQLiteCommand(sql, myconn);
                return mycmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Dropping the table first means each call replaces the whole table, not appending to it.
        /// Null names are stored as empty strings, and the rows become visible together at Commit.
        /// </summary>
        public static void CreateFaultTable(string dbPath, List<ModbusBase.FaultModel> faultList)
        {
            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection connection = new SQLiteConnection(connStr);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = connection;

            //建立Fault表
            cmd.CommandText = "DROP TABLE IF EXISTS Fault";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "CREATE TABLE Fault (ID INTEGER PRIMARY KEY AUTOINCREMENT,FaultCode INTEGER,FaultName TEXT,FaultNameEn TEXT，FaultNameRu TEXT)";
            cmd.ExecuteNonQuery();

            //写数据
            foreach (var item in faultList)
            {
                cmd.CommandText = "INSERT INTO Fault VALUES(NULL,@code,@name,@nameEn)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@code", item.code);
                cmd.Parameters.AddWithValue("@name", item.name ?? string.Empty);
                cmd.Parameters.AddWithValue("@nameEn", item.nameEn ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
            connection.Close();
        }

        /// <summary>
        /// Rebuilds Param from the list. NowVal starts equal to the default, SetVal starts as
        /// "---", FIndex receives the model's address, and ParaNameRu is left NULL.
        /// </summary>
        public static void CreateParaTable(string dbPath, List<ModbusBase.ParaModel> paraList)
        {
            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection connection = new SQLiteConnection(connStr);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = connection;

            //建立Param表
            cmd.CommandText = "DROP TABLE IF EXISTS Param";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "CREATE TABLE Param (ID INTEGER PRIMARY KEY AUTOINCREMENT,FunCode TEXT,ParaName TEXT,ParaNameEn TEXT,ParaNameRu TEXT,Def TEXT,NowVal  TEXT,SetVal TEXT,Dot  INTEGER,Min TEXT,Max  TEXT,CIndex INTEGER,FIndex INTEGER,Rank INTEGER)";
            cmd.ExecuteNonQuery();

            //写数据
            foreach (var param in paraList)
            {
                // A unit is appended in brackets: name "Speed" with unit "rpm" becomes
                // "Speed(rpm)", and with no unit the name stays as it is.
                string pName= string.IsNullOrEmpty(param.unit)? param.name: param.name + "(" + param.unit + ")";
                string pNameEn = string.IsNullOrEmpty(param.unit) ? param.nameEn : param.nameEn + "(" + param.unit + ")";
                cmd.CommandText = "INSERT INTO Param (ID,FunCode,ParaName,ParaNameEn,Def,NowVal,SetVal,Dot,Min,Max,CIndex,FIndex,Rank) " +
                    "VALUES(NULL,@funCode,@name,@nameEn,@def,@def,'---',@dot,@min,@max,@cIndex,@address,@rank)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@funCode", param.funCode);
                cmd.Parameters.AddWithValue("@name", pName ?? string.Empty);
                cmd.Parameters.AddWithValue("@nameEn", pNameEn ?? string.Empty);
                // def, min and max are scaled integers divided by 10^dot: def 1500 with dot 1 is
                // stored as "150", and 125 with dot 1 as "12.5". ToString uses the current
                // culture's decimal separator.
                cmd.Parameters.AddWithValue("@def", (param.def * 1.0 / Math.Pow(10, param.dot)).ToString());
                cmd.Parameters.AddWithValue("@dot", param.dot);
                cmd.Parameters.AddWithValue("@min", (param.min * 1.0 / Math.Pow(10, param.dot)).ToString());
                cmd.Parameters.AddWithValue("@max", (param.max * 1.0 / Math.Pow(10, param.dot)).ToString());
                cmd.Parameters.AddWithValue("@cIndex", param.cIndex);
                cmd.Parameters.AddWithValue("@address", param.address);
                cmd.Parameters.AddWithValue("@rank", param.rank);
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
            connection.Close();
        }

        /// <summary>
        /// Rebuilds EnumValue from the list. Each row carries the CIndex of the parameter it
        /// belongs to, matching CIndex in Param, and null names become empty strings.
        /// </summary>
        public static void CreateParaEnumTable(string dbPath, List<ModbusBase.ParaEnumModel> paraEnumList)
        {
            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection connection = new SQLiteConnection(connStr);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = connection;

            //建立EnumValue表
            cmd.CommandText = "DROP TABLE IF EXISTS EnumValue";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "CREATE TABLE EnumValue(ID INTEGER PRIMARY KEY AUTOINCREMENT,CIndex INTEGER,EnumValue INTEGER,EnumName TEXT,EnumNameEn TEXT，EnumNameRu TEXT)";
            cmd.ExecuteNonQuery();

            //写数据
            foreach (var item in paraEnumList)
            {
                cmd.CommandText = "INSERT INTO EnumValue VALUES(NULL,@cIndex,@value,@name,@nameEn)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@cIndex", item.cIndex);
                cmd.Parameters.AddWithValue("@value", item.value);
                cmd.Parameters.AddWithValue("@name", item.name ?? string.Empty);
                cmd.Parameters.AddWithValue("@nameEn", item.nameEn ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
            connection.Close();
        }

        /// <summary>
        /// Returns every row of the table. Fill opens and closes the connection itself.
        /// </summary>
        public static DataTable GetTable(string dbPath, string tableName)
        {
            DataTable dt = null;

            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection myconn = new SQLiteConnection(connStr);

            string sql = "select * from " + tableName;
            SQLiteCommand cmd = new SQLiteCommand(sql, myconn);
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// sql is only the condition placed after " where ", for example "CIndex = 5" turns into
        /// "select * from &lt;table&gt; where CIndex = 5".
        /// </summary>
        public static DataTable GetTable(string dbPath, string tableName, string sql)
        {
            DataTable dt = null;

            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection myconn = new SQLiteConnection(connStr);

            string esql = "select * from " + tableName + " where " + sql;
            SQLiteCommand cmd = new SQLiteCommand(esql, myconn);
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// listname is the column list placed after select, for example "EnumValue,EnumName".
        /// </summary>
        public static DataTable GetTable(string dbPath, string tableName,string sql,string listname)
        {
            DataTable dt = null;

            var connStr = $"Data Source={dbPath};Version=3;";
            SQLiteConnection myconn = new SQLiteConnection(connStr);

            string esql = "select "+listname+" from "+tableName+" where " + sql;
            SQLiteCommand cmd = new SQLiteCommand(esql, myconn);
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            dt = new DataTable();
            da.Fill(dt);
            return dt;
        }
    }
}
