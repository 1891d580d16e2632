/*
 * Wraps sqlite-net so that each call opens its own connection to one fixed file in the app's
 * personal folder, runs a single statement and closes it, keeping no state between calls. When the
 * file does not exist nothing runs, and callers get a default: null for lists, 0 or 0.0 for
 * numbers, string.Empty for strings. Because connections are not shared, callers on worker threads
 * each create their own Database. Anything a statement leaves in the file, such as SearchView's
 * full-text table, stays there until another call drops it.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.IO;
using Android.Util;
using HadithCore;
namespace CalraNia
{
    class Database
    {
        public void ExecuteQuery(string query)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            // Every method repeats this path lookup and existence check before opening a
            // connection.
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    db.Execute(query);
                    db.Close();
                }
            }
        }

        /// <summary>
        /// The args fill the query's ? placeholders in order; a call with only a query string binds
        /// to the overload above instead.
        /// </summary>
        public void ExecuteQuery(string query, params object[] args)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    db.Execute(query, args);
                    db.Close();
                }
            }
        }

        /// <summary>
        /// sqlite-net maps result columns onto T's members by column name, which is why callers
        /// alias their columns to ContentItem's names.
        /// </summary>
        public List<T> GetQuery<T>(string query) where T : new()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            List<T> items = null;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    items = db.Query<T>(query);
                    db.Close();

                    db.Dispose();
                }
            }
            return items;
        }

        public List<T> GetQuery<T>(string query, params object[] args) where T : new()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            List<T> items = null;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    items = db.Query<T>(query, args);
                    db.Close();

                    db.Dispose();
                }
            }
            return items;
        }

        public double GetDoubleQuery(string query)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            double retval = 0.0;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    // Returns the first column of the first row, converted to double.
                    retval = db.ExecuteScalar<double>(query);
                    db.Close();
                }
            }

            return retval;
        }

        public int GetIntQuery(string query)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            int retval = 0;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    // The int overloads serve the COUNT(*) queries; a missing file yields 0, which
                    // callers read as no results.
                    retval = db.ExecuteScalar<int>(query);
                    db.Close();
                }
            }

            return retval;
        }

        public int GetIntQuery(string query, params object[] args)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            int retval = 0;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    retval = db.ExecuteScalar<int>(query, args);
                    db.Close();
                }
            }

            return retval;
        }

        public string GetStringQuery(string query)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            string retval = string.Empty;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    retval = db.ExecuteScalar<string>(query);
                    db.Close();
                }
            }

            return retval;
        }

        public string GetStringQuery(string query, params object[] args)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = System.IO.Path.Combine(folder, "tzmpo_t.rar");
            // string.Empty comes back only when the file is missing; otherwise the scalar result
            // is passed on as sqlite-net returns it.
            string retval = string.Empty;
            if (File.Exists(file))
            {
                using (var db = new SQLiteConnection(file))
                {
                    retval = db.ExecuteScalar<string>(query, args);
                    db.Close();
                }
            }

            return retval;
        }
    }
}
