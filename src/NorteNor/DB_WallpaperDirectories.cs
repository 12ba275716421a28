using NorteNor.DB;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace NorteNor
{
    /// <summary>
    /// One row of the directories table and its operations; property setters keep the bound SQL
    /// parameters in step with the fields.
    /// </summary>
    public class DB_WallpaperDirectories : DBCommunication, IDB_WallpaperDirectories, IDBTable
    {
        /// <summary>
        /// The wallpaper directory.
        /// </summary>
        private string _wallpaperDirectory;

        /// <summary>
        /// Is the wallpaper in read with all the sub-directory ?
        /// </summary>
        private bool _withSubDirectory;

        /// <summary>
        /// The table name.
        /// </summary>
        private string _tableName = "WallpapersDirectories";

        /// <summary>
        /// The SQLiteParameter of the wallpaper directory.
        /// </summary>
        private SQLiteParameter _wallpaperDirectoryParameter
            = new SQLiteParameter("@walldir", System.Data.DbType.String);

        /// <summary>
        /// The SQLiteParameter to know if the directory is read with the sub-directory.
        /// </summary>
        private SQLiteParameter _withSubDirectoryParameter
            = new SQLiteParameter("@wallwithsubdir", System.Data.DbType.Boolean);

        /// <summary>
        /// Get all the wallpaper directory.
        /// </summary>
        /// <returns>The list of the wallpaper directories.</returns>
        public List<IDB_WallpaperDirectories> getAll()
        {
            // Each row builds a new object, so every item gets its own command and parameters.
            List<IDB_WallpaperDirectories> directories = new List<IDB_WallpaperDirectories>();
            SQLiteDataReader sqlite_datareader = null;

            try
            {
                base.ClearParameters();
                string request = "SELECT * FROM " + this._tableName;
                // ExecuteReader returns null on failure, which gives an empty list.
                sqlite_datareader = this.ExecuteReader(request);

                while (sqlite_datareader != null && sqlite_datareader.Read())
                {
                    // Column order is assumed to follow the table definition: path first, then the
                    // sub-directory flag.
                    directories.Add(new DB_WallpaperDirectories(sqlite_datareader.GetString(0), sqlite_datareader.GetBoolean(1)));
                }
            }
            finally
            {
                if (sqlite_datareader != null)
                {
                    sqlite_datareader.Close();
                }
            }

            return directories;
        }

        /// <summary>
        /// Get the wallpaper directory.
        /// </summary>
        public string WallpaperDirectory
        {
            get
            {
                return this._wallpaperDirectory;
            }
            set
            {
                // Paths longer than 255 characters are cut to match the VARCHAR(255) column, so
                // two long paths sharing the first 255 characters map to the same key.
                if (value.Length > 255)
                {
                    this._wallpaperDirectory = value.Substring(0, 255);
                }
                else
                {
                    this._wallpaperDirectory = value;
                }
                // The parameter value is set here, so queries never need to copy the field again
                // before running.
                this._wallpaperDirectoryParameter.Value = this._wallpaperDirectory;
            }
        }

        /// <summary>
        /// Get if the wallpaper directory is read with sub-directory.
        /// </summary>
        public bool WithSubDirectory
        {
            get
            {
                return _withSubDirectory;
            }
            set
            {
                this._withSubDirectory = value;
                this._withSubDirectoryParameter.Value = this._withSubDirectory;
            }
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public DB_WallpaperDirectories()
        {
            // Both setters run so the parameters hold values even for an empty object.
            WallpaperDirectory = "";
            WithSubDirectory = false;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="dir">The path of the wallpaper directory.</param>
        /// <param name="withSubDir">Is the wallpaper directory is read with the sub-directory ?</param>
        public DB_WallpaperDirectories(string dir, bool withSubDir)
        {
            WallpaperDirectory = dir;
            WithSubDirectory = withSubDir;
        }

        /// <summary>
        /// Function that create the table.
        /// </summary>
        public void CreateTable()
        {
            string request = "CREATE TABLE ";
            request += _tableName;
            request += " (";
            request += " wallpaperDirectory VARCHAR(255) PRIMARY KEY NOT NULL,";
            request += " withSubDirectory BOOLEAN NOT NULL";
            request += ");";


            // No IF NOT EXISTS, so a second call fails and is reported through the exception
            // manager with -1.
            ExecuteNonQuery(request);
        }

        /// <summary>
        /// Function that insert the wallpaper directory in the database.
        /// </summary>
        /// <returns>True if the insert is success.</returns>
        public bool Insert()
        {
            // Duplicates raise an exception rather than returning false; Exist reports false for
            // an empty path, so the empty check below still applies.
            if (Exist())
            {
                throw new DB_WallpaperDirectoriesException(NorteNor.RessourceApp.MessageApp.WALLPAPER_DIR_EXIST);
            }

            if (string.IsNullOrEmpty(this.WallpaperDirectory))
            {
                return false;
            }

            base.ClearParameters();
            // Parameters are bound by name, so the request text uses the parameter names via
            // string.Format instead of embedding the path.
            base.AddParameter(_wallpaperDirectoryParameter);
            base.AddParameter(_withSubDirectoryParameter);

            string request = "INSERT INTO ";
            request += _tableName;
            request += " (wallpaperDirectory, withSubDirectory) ";
            request += "VALUES ({0}, {1});";
            request = string.Format(request,
                _wallpaperDirectoryParameter.ParameterName,
                _withSubDirectoryParameter.ParameterName);

            // ExecuteNonQuery returns -1 on error, which lands in the false branch.
            if (ExecuteNonQuery(request) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Function that update the wallpaper directory in the database.
        /// </summary>
        /// <returns>True if the update is success.</returns>
        public bool Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Function that remove the wallpaper in the database.
        /// </summary>
        /// <returns>True if the deletion is success.</returns>
        public bool Remove()
        {
            // An empty path means nothing to delete; false is also returned when no row matches.
            if (string.IsNullOrEmpty(this.WallpaperDirectory))
            {
                return false;
            }

            base.ClearParameters();
            base.AddParameter(_wallpaperDirectoryParameter);

            string request = "DELETE FROM ";
            request += _tableName;
            request += " WHERE wallpaperDirectory = {0}";
            request = string.Format(request, _wallpaperDirectoryParameter.ParameterName);

            if (ExecuteNonQuery(request) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Function that verify if the wallpaper directory exist in the database or not.
        /// </summary>
        /// <returns>True if the wallpaper directory exist in the database, otherwise false.</returns>
        public bool Exist()
        {
            SQLiteDataReader sqlite_datareader = null;

            try
            {
                if (string.IsNullOrEmpty(this.WallpaperDirectory))
                {
                    return false;
                }

                base.ClearParameters();
                base.AddParameter(_wallpaperDirectoryParameter);

                string request = "SELECT COUNT(*) AS RESULTREQ FROM ";
                request += _tableName;
                request += " WHERE wallpaperDirectory = {0}";
                request = string.Format(request, _wallpaperDirectoryParameter.ParameterName);

                // Null on failure reads as not found.
                sqlite_datareader = base.ExecuteReader(request);
                if (sqlite_datareader == null)
                {
                    return false;
                }

                // COUNT(*) always yields one row; if no field were returned the method falls
                // through and reports true.
                if (sqlite_datareader.FieldCount > 0)
                {
                    sqlite_datareader.Read();
                    if (sqlite_datareader.GetInt32(0) == 0)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                if (sqlite_datareader != null)
                {
                    sqlite_datareader.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Function that remove all the wallpaper directory.
        /// </summary>
        /// <returns>The number of wallpaper directory deleted.</returns>
        public int DeleteAll()
        {
            // Clearing drops parameters left bound by an earlier call on the shared command.
            base.ClearParameters();

            string request = "DELETE FROM ";
            request += _tableName;
            request += ";";

            // Returns the number of rows removed, or -1 if the delete failed.
            return base.ExecuteNonQuery(request);
        }

        /// <summary>
        /// Function that count the number of wallpaper directory.
        /// </summary>
        /// <returns>The number of wallpaper directory.</returns>
        public int Count()
        {
            SQLiteDataReader sqlite_datareader = null;
            
            try
            {
                base.ClearParameters();

                string request = "SELECT COUNT(*) AS RESULTREQ FROM ";
                request += _tableName;

                sqlite_datareader = base.ExecuteReader(request);

                // COUNT(*) returns one row, so Read is expected to succeed; 0 is returned only if
                // no field comes back or the query fails.
                if (sqlite_datareader != null && sqlite_datareader.FieldCount > 0)
                {
                    sqlite_datareader.Read();
                    return sqlite_datareader.GetInt32(0);
                }
            }
            finally
            {
                if (sqlite_datareader != null)
                {
                    sqlite_datareader.Close();
                }
            }

            return 0;
        }
    }
}
