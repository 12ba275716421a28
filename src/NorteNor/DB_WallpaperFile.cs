/*
 * Maps one row of the SQLite WallpaperFile table, keyed by file name plus directory, to an object,
 * and puts the chosen image on the Windows desktop. Each property setter copies its value into a
 * matching SQLiteParameter field, so those parameters always carry the object's current state.
 * Every query method clears the command's parameter list, adds the parameters it needs and uses
 * string.Format to put their names into the SQL text. Rotation runs on LastUsedDateTime: a NULL
 * marks a file not yet shown, FillOneWallpaper loads one such row, Update_LastUsedDate writes the
 * date back and Reset_LastUsedDate frees rows again. Image size and on-screen position are filled
 * lazily from the file and the screen, then the image is written as a bitmap and handed to the
 * desktop settings.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Manage_Exception;

using FilesFunction.Common;

using NorteNor.Common;
using NorteNor.DB;
using NorteNor.RessourceApp;

namespace NorteNor
{
    /// <summary>
    /// One instance is both the record being edited and the entry point for table-wide queries.
    /// getListWallpaper builds a fresh instance per row, while counts and bulk updates ignore the
    /// current row's fields apart from the parameters they overwrite.
    /// </summary>
    public class DB_WallpaperFile : DBCommunication, IDB_WallpaperFile, IDBTable
    {
        /// <summary>
        /// Spliced into most SQL strings, but several queries also write the WallpaperFile name
        /// literally, so both must agree with the table created in CreateTable.
        /// </summary>
        private string _tableNameWallpaperFile = "WallpaperFile";

        #region FileName

        /// <summary>
        /// These parameter objects live as long as the instance and are reused by every command.
        /// The setters below keep each Value in step with its field, so a command usually only adds
        /// the parameter and never assigns it.
        /// </summary>
        private SQLiteParameter _fileNameParameter = new SQLiteParameter("@wallfilename", DbType.String);
        private string _fileName = "";

        #endregion

        #region FileDirectory

        private SQLiteParameter _fileDirectoryParameter = new SQLiteParameter("@walldirectoy", DbType.String);
        private string _fileDirectory = "";

        #endregion

        #region FileSize

        private SQLiteParameter _fileSizeParameter = new SQLiteParameter("@wallsize", DbType.Int32);
        private Int64 _fileSize = 0;

        #endregion

        #region AddDateTime

        private SQLiteParameter _addDateTimeParameter = new SQLiteParameter("@walladddatetime", DbType.DateTime);
        private DateTime? _addDateTime = null;

        #endregion

        #region UpdateDateTime

        private SQLiteParameter _updateDateTimeParameter = new SQLiteParameter("@wallupdatedatetime", DbType.DateTime);
        private DateTime? _updateDateTime = null;

        #endregion

        #region LastUsedDateTime

        private SQLiteParameter _lastUsedDateTimeParameter = new SQLiteParameter("@walllastuseddatetime", DbType.DateTime);
        private DateTime? _lastUsedDateTime = null;

        #endregion

        #region BackgroungColor

        private SQLiteParameter _backgroungColorParameter = new SQLiteParameter("@wallbackgroundcolor", DbType.Int32);
        /// <summary>
        /// A new object starts black. Loading a row whose BackgroundColor is NULL sets this to
        /// null, and ShowWallpaper and RefreshWallpaper then fall back to the WallpaperColor
        /// setting.
        /// </summary>
        private Color? _backgroungColor = Color.Black;

        #endregion

        #region ImageHeight

        private SQLiteParameter _imageHeightParameter = new SQLiteParameter("@wallimageheight", DbType.Int32);
        private Int64? _imageHeight = null;

        #endregion

        #region ImageWidth

        private SQLiteParameter _imageWidthParameter = new SQLiteParameter("@wallimagewidth", DbType.Int32);
        private Int64? _imageWidth = null;

        #endregion

        #region ImagePosition

        private SQLiteParameter _imagePositionParameter = new SQLiteParameter("@wallimageposition", DbType.Int16);
        private Int16? _imagePosition = null;

        #endregion

        #region

        /// <summary>
        /// Counts rows whose FileDirectory equals rep, or, with withSubDir, matches rep as a LIKE
        /// pattern, so only % or _ inside rep widen the match. COUNT(*) always returns one row, so
        /// an unknown directory gives 0.
        /// </summary>
        public int getNumberWallpaper(string rep, Boolean withSubDir)
        {
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();
                this.AddParameter(this._fileDirectoryParameter);
                // Writing rep straight into the shared parameter leaves _fileDirectory unchanged,
                // so afterwards the parameter no longer mirrors FileDirectory until that property
                // is set again.
                this._fileDirectoryParameter.Value = rep;

                string cmdText = "SELECT COUNT(*) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;

                if (!withSubDir)
                {
                    cmdText += " WHERE FileDirectory = {0}";
                }
                else
                {
                    cmdText += " WHERE FileDirectory LIKE {0}";
                }

                // Only the parameter name, such as @walldirectoy, goes into the SQL text; the
                // value travels in the command's parameter list.
                cmdText = string.Format(cmdText, this._fileDirectoryParameter.ParameterName);

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    return result.GetInt32(0);
                }

                return 0;
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }
        }

        /// <summary>
        /// Total of FileSize over every row in the table.
        /// </summary>
        public long getSizeWallpaperFiles()
        {
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();
                this.AddParameter(this._fileDirectoryParameter);

                string cmdText = "SELECT SUM(WallpaperFile.FileSize) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile + ";";

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    // SUM over no rows gives NULL.
                    return result.IsDBNull(0) ? 0 : result.GetInt64(0);
                }

                return 0;
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }
        }

        /// <summary>
        /// Same directory filter as getNumberWallpaper, applied to the sum of FileSize; when
        /// nothing matches SQL returns NULL, which comes back as 0.
        /// </summary>
        public long getSizeWallpaperFiles(string rep, Boolean withSubDir)
        {
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();
                this.AddParameter(this._fileDirectoryParameter);
                this._fileDirectoryParameter.Value = rep;

                string cmdText = "SELECT SUM(WallpaperFile.FileSize) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;
                if (!withSubDir)
                {
                    cmdText += " WHERE FileDirectory = {0}";
                }
                else
                {
                    cmdText += " WHERE FileDirectory LIKE {0}";
                }

                cmdText = string.Format(cmdText, this._fileDirectoryParameter.ParameterName);

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    return result.IsDBNull(0) ? 0 : result.GetInt64(0);
                }

                return 0;
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }
        }

        /// <summary>
        /// Stamps UpdateDateTime with dateTime on every row of exactly the directory rep and
        /// returns the number of rows changed. A null or empty rep touches nothing and returns 0.
        /// DeleteDifferentDateTime compares rows against this kind of stamp.
        /// </summary>
        public int Update_DateUpdate(string rep, DateTime dateTime)
        {
            if (string.IsNullOrEmpty(rep))
            {
                return 0;
            }

            this.ClearParameters();
            this.AddParameter(this._fileDirectoryParameter);
            this.AddParameter(this._updateDateTimeParameter);

            this._fileDirectoryParameter.Value = rep;
            // Assigning the parameter directly leaves this object's UpdateDateTime property as it
            // was.
            this._updateDateTimeParameter.Value = dateTime;

            string cmdText = "UPDATE ";
            cmdText += this._tableNameWallpaperFile;
            cmdText += " SET  UpdateDateTime = {0} ";
            cmdText += "WHERE FileDirectory = {1};";

            cmdText = string.Format(cmdText,
                this._updateDateTimeParameter.ParameterName,
                this._fileDirectoryParameter.ParameterName);

            return this.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// Writes the in-memory LastUsedDateTime to this object's own row. The three parameters
        /// already hold current values through the setters, so only their names are added. Without
        /// a name, a directory or a date it returns 0 and runs no SQL.
        /// </summary>
        public int Update_LastUsedDate()
        {
            if (string.IsNullOrEmpty(this.FileName) || string.IsNullOrEmpty(this.FileDirectory) ||
                !this.LastUsedDateTime.HasValue)
            {
                return 0;
            }

            this.ClearParameters();
            this.AddParameter(this._fileNameParameter);
            this.AddParameter(this._fileDirectoryParameter);
            this.AddParameter(this._lastUsedDateTimeParameter);

            string cmdText = "UPDATE ";
            cmdText += this._tableNameWallpaperFile;
            cmdText += " SET  LastUsedDateTime = {0} ";

            cmdText += "WHERE FileName = {1} ";
            cmdText += "AND FileDirectory = {2};";

            cmdText = string.Format(cmdText,
                this._lastUsedDateTimeParameter.ParameterName,
                this._fileNameParameter.ParameterName,
                this._fileDirectoryParameter.ParameterName);

            return this.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// Reads each distinct directory once, then sorts in memory with the default string
        /// comparer, so the order does not come from SQLite's collation.
        /// </summary>
        public List<string> ListDistinctDirectories()
        {
            List<string> directories = new List<string>();
            SQLiteDataReader result = null;
            try
            {
                string cmdText = "SELECT DISTINCT FileDirectory FROM " + this._tableNameWallpaperFile;

                result = this.ExecuteReader(cmdText);
                // With no reader the loop is skipped and an empty list is returned.
                while (result != null && result.Read())
                {
                    directories.Add(result.GetString(0));
                }

                directories.Sort();
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return directories;
        }

        /// <summary>
        /// Number of different directories among all rows; 0 when no reader comes back.
        /// </summary>
        public int CountDistinctDirectories()
        {
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();

                string cmdText = "SELECT COUNT(DISTINCT FileDirectory) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;

                result = this.ExecuteReader(cmdText);

                if (result == null)
                {
                    return 0;
                }

                if (result.FieldCount > 0)
                {
                    result.Read();
                    return result.GetInt32(0);
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return 0;
        }

        /// <summary>
        /// Loads every row of exactly dir, one new object per row, each filled by
        /// FillObjectFromDataReader. The list is empty when nothing matches.
        /// </summary>
        public List<IDB_WallpaperFile> getListWallpaper(string dir)
        {
            SQLiteDataReader result = null;
            List<IDB_WallpaperFile> resultList = new List<IDB_WallpaperFile>();

            try
            {
                this.ClearParameters();

                this.AddParameter(this._fileDirectoryParameter);
                this._fileDirectoryParameter.Value = dir;

                string cmdText = "SELECT * FROM ";
                cmdText += this._tableNameWallpaperFile;
                cmdText += " WHERE FileDirectory = {0}";

                cmdText = string.Format(cmdText, this._fileDirectoryParameter.ParameterName);

                result = this.ExecuteReader(cmdText);

                while (result != null && result.Read())
                {
                    // A fresh instance per row, because filling this one would overwrite the
                    // current record and its parameters.
                    DB_WallpaperFile wallpaperFile = new DB_WallpaperFile();
                    wallpaperFile.FillObjectFromDataReader(result);

                    resultList.Add(wallpaperFile);
                }

                return resultList;
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }
        }

        /// <summary>
        /// Copies a SELECT * row into the properties by column position, so the ordinals follow
        /// CreateTable: 0 FileName, 1 FileDirectory, 2 FileSize, 3 AddDateTime, 4 UpdateDateTime, 5
        /// LastUsedDateTime, 6 BackgroundColor, 7 ImageHeight, 8 ImageWidth. Nullable columns are
        /// tested for DBNull, so a missing value clears the property instead of throwing.
        /// ImagePosition has no column and keeps its previous value.
        /// </summary>
        public void FillObjectFromDataReader(SQLiteDataReader result)
        {
            // Setting FileName and FileDirectory may each look up the size on disk. The FileSize
            // line below then replaces that with the stored size.
            this.FileName = result.GetString(0);
            this.FileDirectory = result.GetString(1);
            this.FileSize = result.GetInt32(2);

            // Set before UpdateDateTime, so the UpdateDateTime setter's copy into an empty
            // AddDateTime never applies while loading.
            this.AddDateTime = result.GetDateTime(3);

            if (!(result[4] is DBNull))
            {
                this.UpdateDateTime = result.GetDateTime(4);
            }
            else
            {
                this.UpdateDateTime = null;
            }

            if (!(result[5] is DBNull))
            {
                this.LastUsedDateTime = result.GetDateTime(5);
            }
            else
            {
                this.LastUsedDateTime = null;
            }

            if (!(result[6] is DBNull))
            {
                // The colour is kept as a 32-bit ARGB integer and rebuilt here with
                // Color.FromArgb.
                this.BackgroungColor = Color.FromArgb(result.GetInt32(6));
            }
            else
            {
                this.BackgroungColor = null;
            }

            if (!(result[7] is DBNull))
            {
                this.ImageHeight = result.GetInt32(7);
            }
            else
            {
                this.ImageHeight = null;
            }

            if (!(result[8] is DBNull))
            {
                this.ImageWidth = result.GetInt32(8);
            }
            else
            {
                this.ImageWidth = null;
            }
        }

        /// <summary>
        /// Loads one not-yet-used file into this object. LastUsedDateTime IS NULL limits the
        /// candidates, and type picks the first by name, the last by name or a random one. A type
        /// matching none of the three branches adds neither ORDER BY nor LIMIT, and only the first
        /// row read is used. Returns false when no free row is left.
        /// </summary>
        public bool FillOneWallpaper(FctSettings.TypeChange type)
        {
            SQLiteDataReader result = null;

            try
            {
                this.ClearParameters();

                string cmdText = "SELECT * FROM ";
                cmdText += this._tableNameWallpaperFile;
                cmdText += " WHERE WallpaperFile.LastUsedDateTime IS NULL";

                if (type == FctSettings.TypeChange.Normal)
                {
                    cmdText += " ORDER BY WallpaperFile.FileName ASC LIMIT 1;";
                }
                else if (type == FctSettings.TypeChange.InverseOrder)
                {
                    cmdText += " ORDER BY WallpaperFile.FileName DESC LIMIT 1;";
                }
                else if (type == FctSettings.TypeChange.Random)
                {
                    cmdText += " ORDER BY RANDOM() LIMIT 1;";
                }

                result = this.ExecuteReader(cmdText);

                // No row when every file has been used.
                if (result != null && result.FieldCount > 0 && result.Read())
                {
                    this.FillObjectFromDataReader(result);
                    return true;
                }

                return false;
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
                // Runs after the reader is closed, even when no row was found. If neither
                // dimension is known, the image is measured, and when a position can also be
                // derived the size is saved back to the table.
                if (!this.HasInfos())
                {
                    this.FillImageInformation(true);
                }
            }
        }

        #region For check if complete Informations is present

        /// <summary>
        /// True as soon as one dimension is known; FillOneWallpaper uses this to avoid measuring
        /// files whose size is already stored.
        /// </summary>
        private bool HasInfos()
        {
            if (this.ImageHeight != null || this.ImageWidth != null)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Image Information

        /// <summary>
        /// Saves only when the overload below reports that height, width and position are all
        /// known.
        /// </summary>
        public void FillImageInformation(bool save)
        {
            if (this.FillImageInformation()) {
                if (save) {
                    this.SaveImageInformation();
                }
            }
        }

        /// <summary>
        /// Measures the file only when both dimensions are unknown and the file exists, so stored
        /// sizes are not read again from disk. A missing position is then derived from those
        /// dimensions. Returns true only when height, width and position are all set; a missing
        /// file leaves the dimensions null and gives false.
        /// </summary>
        public bool FillImageInformation()
        {
            if (this.ImageHeight == null && this.ImageWidth == null && this.FileExist)
            {
                Int32 height = 0;
                Int32 width = 0;
                PixelFormat format;

                // The size comes from the image file itself; the pixel format is not used.
                FctMedia.GetImageSize(this.FullPathFile, out height, out width, out format);

                this.ImageHeight = height;
                this.ImageWidth = width;
            }

            if (this.ImagePosition == null)
            {
                this.FillImagePosition();
            }

            if (this.ImagePosition != null &&
                this.ImageHeight != null && this.ImageWidth != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Derives the display position from the image size and the current screen size through
        /// DB_WallpaperInfos.FillPosition. A known position returns true at once, and no known
        /// dimension returns false. Any exception is shown through ManageException and gives false,
        /// leaving ImagePosition null.
        /// </summary>
        private bool FillImagePosition()
        {
            if (this.ImagePosition != null)
            {
                return true;
            }

            try
            {
                if (this.ImageHeight != null || this.ImageWidth != null)
                {
                    Int32 height = 0, width = 0;

                    // GetEcranSize fills width then height, while DB_WallpaperInfos takes image
                    // height, image width, screen height, screen width in that order.
                    CurrentDesktopWallpaper.GetEcranSize(out width, out height);
                    DB_WallpaperInfos wall = new DB_WallpaperInfos(
                        this.ImageHeight.Value, this.ImageWidth.Value,
                        height, width);

                    wall.FillPosition();

                    this.ImagePosition = wall.ImagePosition;

                    return true;
                }

                return false;
            }
            catch (Exception erreur)
            {
                ManageException.Instance.ShowException(erreur, true);
                return false;
            }
        }

        /// <summary>
        /// Writes only ImageHeight and ImageWidth to this object's row, matched by name and
        /// directory; position is not stored in this table. Returns false when either dimension is
        /// unknown or no row matched.
        /// </summary>
        private bool SaveImageInformation()
        {
            if (this.ImageHeight == null || this.ImageWidth == null)
            {
                return false;
            }

            this.ClearParameters();
            this.AddParameter(this._fileNameParameter);
            this.AddParameter(this._fileDirectoryParameter);
            this.AddParameter(this._imageHeightParameter);
            this.AddParameter(this._imageWidthParameter);

            string cmdText = "UPDATE ";
            cmdText += this._tableNameWallpaperFile;

            cmdText += " SET ImageHeight = {0}, ImageWidth = {1} ";

            cmdText += "WHERE FileName = {2} AND FileDirectory = {3};";

            cmdText = string.Format(cmdText,
                this._imageHeightParameter.ParameterName,
                this._imageWidthParameter.ParameterName,
                this._fileNameParameter.ParameterName,
                this._fileDirectoryParameter.ParameterName);

            if (this.ExecuteNonQuery(cmdText) > 0)
            {
                return true;
            }

            return false;
        }

        #endregion
        
        #endregion

        #region ShowWallpaper

        /// <summary>
        /// Resolves the position, deriving it first if needed, then shows the file there. If it is
        /// still null, ImagePosition.Value throws, the error is shown, and pos keeps its Center
        /// default.
        /// </summary>
        public bool ShowWallpaper()
        {
            WinAPI.WallpaperPosition pos = WinAPI.WallpaperPosition.Center;
            try
            {
                if (this.ImagePosition == null)
                {
                    this.FillImagePosition();
                }
                pos = FctSettings.ShortToWallpaperPosition(this.ImagePosition.Value);
            }
            catch (Exception erreur)
            {
                ManageException.Instance.ShowException("ShowWallpaper - File : " + this.FullPathFile, erreur);
            }

            return this.ShowWallpaper(pos);
        }

        /// <summary>
        /// Writes the image as a BMP to one of two fixed paths and points the desktop at it.
        /// Returns false when the file is missing or any step throws, showing the exception through
        /// ManageException. With the Center position and AutoAdjust on, an image larger than the
        /// screen is first scaled down and saved to the resize path instead.
        /// </summary>
        public bool ShowWallpaper(WinAPI.WallpaperPosition pos)
        {
            string filename = "";

            try
            {
                if (!File.Exists(this.FullPathFile))
                {
                    return false;
                }

                // Image.FromFile keeps the source file open until the image is disposed, which
                // happens after the bitmap is saved.
                Image image = Image.FromFile(this.FullPathFile);

                bool isResize = false;

                if (pos == WinAPI.WallpaperPosition.Center
                    && Properties.Settings.Default.AutoAdjust)
                {
                    Image resized;
                    isResize = this.GetResizedImage(out resized);
                    if (isResize)
                    {
                        // The original is released before the variable is replaced, so only one
                        // full image stays in memory.
                        image.Dispose();
                        image = resized;
                    }
                }

                // Both output files are removed before saving, so only the one used for this
                // wallpaper remains on disk.
                Files.FileDelete(CurrentDesktopWallpaper.WallpaperFileResize);
                Files.FileDelete(CurrentDesktopWallpaper.WallpaperFile);

                if (isResize)
                {
                    filename = CurrentDesktopWallpaper.WallpaperFileResize;
                }
                else
                {
                    filename = CurrentDesktopWallpaper.WallpaperFile;
                }

                image.Save(filename, ImageFormat.Bmp);

                image.Dispose();

                WinAPI.DesktopWallpaperPosition = pos;

                // A row-specific colour wins; a null colour falls back to the WallpaperColor
                // setting.
                if (this.BackgroungColor != null)
                {
                    WinAPI.DesktopColor = (Color)BackgroungColor;
                }
                else
                {
                    WinAPI.DesktopColor = Properties.Settings.Default.WallpaperColor;
                }

                WinAPI.DesktopWallpaper = filename;

                // Optional trace: appends one line per change to TraceWallpaper.txt beside the
                // executable, with time, colour, position, screen size and ratio, image size and
                // ratio, and full path. Fields are padded to fixed widths so the columns line up;
                // a 1920x1080 screen starts its column with "1920 * 1080" padded to 15 characters.
                if (Properties.Settings.Default.LogWallpaper)
                {
                    string text = " " + DateTime.Now.ToString();

                    StreamWriter writer = new StreamWriter(Path.Combine(
                        Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
                        "TraceWallpaper.txt"), true);

                    try
                    {
                        string size = "";

                        int width = 0, height = 0;
                        CurrentDesktopWallpaper.GetEcranSize(out width, out height);

                        text += " | " + this.BackgroungColor.ToString().PadRight(10, ' ');
                        text += " | " + pos.ToString().PadRight(10, ' ');

                        size = width.ToString() + " * " + height.ToString();
                        size = size.PadRight(15, ' ');
                        size += " " + this.GetRatio(width, height).PadRight(5, ' ');

                        text += " | " + size.PadRight(20, ' ');

                        size = this.ImageWidth.ToString() + " * " + this.ImageHeight.ToString();
                        size = size.PadRight(15, ' ');
                        // GetRatio() throws when either dimension is null; the outer catch then
                        // shows the error and returns false, though the desktop has already been
                        // set.
                        size += " " + this.GetRatio().PadRight(5, ' ');

                        text += " | " + size.PadRight(20, ' ');

                        text += " | " + this.FullPathFile;

                        writer.WriteLine(text);
                        writer.Flush();
                        writer.Close();
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Dispose();
                        }
                    }

                    Debug.WriteLine(text);
                }
            }
            catch (Exception erreur)
            {
                ManageException.Instance.ShowException(
                    "ShowWallpaper(...) - File : " + this.FullPathFile, erreur);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scales the image to fit the screen while keeping its aspect ratio, using the smaller of
        /// the height and width ratios. Returns false with a null image when a dimension is
        /// unknown, the screen size can't be read, or the image already fits. Example: a 2000x1000
        /// image on a 1920x1080 screen gives height ratio 1.08 and width ratio 0.96, so scale 0.96
        /// and a 1920x960 bitmap.
        /// </summary>
        private bool GetResizedImage(out Image image)
        {
            image = null;

            if (!this._imageWidth.HasValue || !this._imageHeight.HasValue)
            {
                return false;
            }

            int screenWidth = 0;
            int screenHeight = 0;

            if (!CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight))
            {
                return false;
            }

            // Only when both sides fit is nothing done; one side over the screen is enough to
            // scale.
            if (this._imageHeight.Value <= screenHeight
                && this._imageWidth.Value <= screenWidth)
            {
                return false;
            }

            double scale = (double)screenHeight / this._imageHeight.Value;

            if (scale > (double)screenWidth / this._imageWidth.Value)
            {
                scale = (double)screenWidth / this._imageWidth.Value;
            }

            // The cast truncates, so a product such as 959.9 becomes 959.
            int newHeight = (int)(this._imageHeight.Value * scale);
            int newWidth = (int)(this._imageWidth.Value * scale);

            System.Drawing.Size size = new System.Drawing.Size(newWidth, newHeight);

            // The source is reopened from disk and disposed right after the copy, so the returned
            // Bitmap does not hold the file.
            using (Image source = Image.FromFile(this.FullPathFile))
            {
                image = new Bitmap(source, size);
            }

            return true;
        }

        /// <summary>
        /// Re-applies the bitmap already written by ShowWallpaper at the stored position. A null
        /// ImagePosition throws InvalidOperationException to the caller here, before the worker
        /// overload's try block.
        /// </summary>
        public bool RefreshWallpaper()
        {
            return this.RefreshWallpaper(FctSettings.ShortToWallpaperPosition(this.ImagePosition.Value), true);
        }

        public bool RefreshWallpaper(bool save)
        {
            return this.RefreshWallpaper(FctSettings.ShortToWallpaperPosition(this.ImagePosition.Value), save);
        }

        public bool RefreshWallpaper(WinAPI.WallpaperPosition pos)
        {
            return this.RefreshWallpaper(pos, true);
        }

        /// <summary>
        /// Changes only the position and colour of the current desktop bitmap without writing a new
        /// file, and returns false if WallpaperFile is absent. With save, the chosen position is
        /// stored in DB_WallpaperInfos for this image size on the current screen size, which needs
        /// both dimensions set.
        /// </summary>
        public bool RefreshWallpaper(WinAPI.WallpaperPosition pos, bool save)
        {
            try
            {
                short posInt = 0;

                if (!Files.FileExist(CurrentDesktopWallpaper.WallpaperFile))
                {
                    return false;
                }

                posInt = FctSettings.WallpaperPositionToShort(pos);

                // The object keeps the new position as well, so a later ShowWallpaper() uses it.
                this.ImagePosition = posInt;

                WinAPI.DesktopWallpaperPosition = pos;

                if (this.BackgroungColor != null)
                {
                    WinAPI.DesktopColor = (Color)BackgroungColor;
                }
                else
                {
                    WinAPI.DesktopColor = Properties.Settings.Default.WallpaperColor;
                }

                WinAPI.DesktopWallpaper = CurrentDesktopWallpaper.WallpaperFile;

                if (save)
                {
                    int screenWidth, screenHeight;
                    CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);

                    DB_WallpaperInfos wall = new DB_WallpaperInfos(
                        this.ImageHeight.Value, this.ImageWidth.Value,
                        screenHeight, screenWidth);

                    wall.ImagePosition = posInt;
                    wall.Update();
                }
            }
            catch (Exception erreur)
            {
                ManageException.Instance.ShowException("RefreshWallpaper / File : " + this.FullPathFile, erreur);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Frees the count most recently used rows by setting LastUsedDateTime back to NULL, so
        /// FillOneWallpaper can pick them again. The subquery sorts descending and SQLite treats
        /// NULL as the smallest value, so already free rows come last; "WHERE 1" filters nothing.
        /// Example: count 3 frees the three files shown last. count is an int, so only digits are
        /// spliced in.
        /// </summary>
        public int Reset_LastUsedDate(int count)
        {
            this.ClearParameters();

            string cmdText = "UPDATE ";
            cmdText += this._tableNameWallpaperFile;

            cmdText += " SET LastUsedDateTime = NULL ";

            cmdText += "WHERE FileName IN (";

            cmdText += "SELECT FileName FROM WallpaperFile P WHERE 1 ";
            cmdText += "ORDER BY P.LastUsedDateTime DESC LIMIT ";
            cmdText += count.ToString();

            cmdText += ");";

            return this.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// Deletes every row whose UpdateDateTime differs from this object's current
        /// UpdateDateTime. Rows with a NULL stamp are kept because NULL != x is never true in SQL,
        /// and for the same reason a null UpdateDateTime on this object deletes nothing. Returns
        /// the number of deleted rows.
        /// </summary>
        public int DeleteDifferentDateTime()
        {
            this.ClearParameters();
            this.AddParameter(this._updateDateTimeParameter);

            string cmdText = "DELETE FROM ";
            cmdText += this._tableNameWallpaperFile;
            cmdText += " WHERE UpdateDateTime != {0};";

            cmdText = string.Format(cmdText,
                this._updateDateTimeParameter.ParameterName);

            return this.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// Loads the most recently shown file into this object. Returns false when no row has a
        /// LastUsedDateTime or when any exception occurs, since the catch absorbs every error.
        /// </summary>
        public bool getLastUsedFile()
        {
            SQLiteDataReader results = null;

            try
            {
                this.ClearParameters();

                string cmdText = "SELECT * FROM WallpaperFile WHERE LastUsedDateTime IS NOT NULL ORDER BY WallpaperFile.LastUsedDateTime DESC LIMIT 1;";

                results = this.ExecuteReader(cmdText);

                if (results.FieldCount > 0 && results.HasRows)
                {
                    results.Read();
                    this.FillObjectFromDataReader(results);
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
            }
        }

        #endregion

        #region Prop

        #region FileName
        /// <summary>
        /// Truncated to 255 characters to fit the VARCHAR(255) column; a 300-character name keeps
        /// its first 255. A null value throws at value.Length.
        /// </summary>
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                if (value.Length > 255)
                {
                    this._fileName = value.Substring(0, 255);
                }
                else
                {
                    this._fileName = value;
                }
                // The parameter gets the truncated value, so SQL keys match what the property
                // returns.
                this._fileNameParameter.Value = this.FileName;

                this.getFileSize();
            }
        }
        #endregion

        #region FileDirectory
        public string FileDirectory
        {
            get
            {
                return this._fileDirectory;
            }
            set
            {
                if (value.Length > 255)
                {
                    this._fileDirectory = value.Substring(0, 255);
                }
                else
                {
                    this._fileDirectory = value;
                }
                this._fileDirectoryParameter.Value = this.FileDirectory;

                this.getFileSize();
            }
        }

        /// <summary>
        /// Empty unless both directory and name are set; Files.CheckPath joins the two.
        /// </summary>
        public string FullPathFile
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FileDirectory) && !string.IsNullOrEmpty(this.FileName))
                {
                    return Files.CheckPath(this.FileDirectory, this.FileName);
                }

                return "";
            }
            set
            {
                // FileName is set first, so its size probe uses the old directory with the new
                // name, and the FileDirectory setter then probes the full new path.
                this.FileName = Path.GetFileName(value);
                // An empty path (a desktop without wallpaper) has no directory.
                this.FileDirectory = string.IsNullOrEmpty(value) ? "" : Path.GetDirectoryName(value);
            }
        }

        public bool FileExist
        {
            get
            {
                return Files.FileExist(this.FullPathFile);
            }
        }

        #endregion

        #region FileSize

        /// <summary>
        /// Reads the size from disk only when the file exists; otherwise FileSize keeps its
        /// previous or loaded value.
        /// </summary>
        private void getFileSize()
        {
            if (this.FileExist)
            {
                this.FileSize = Files.FileSize(Files.CheckPath(this.FileDirectory, this.FileName));
            }
        }

        public Int64 FileSize
        {
            get
            {
                return this._fileSize;
            }
            // Private, so the size changes only through the disk probe or a loaded row.
            private set
            {
                this._fileSize = value;
                this._fileSizeParameter.Value = this.FileSize;
            }
        }

        #endregion

        #region AddDateTime

        public DateTime? AddDateTime
        {
            get
            {
                return this._addDateTime;
            }
            private set
            {
                this._addDateTime = value;
                this._addDateTimeParameter.Value = this.AddDateTime;
            }
        }

        #endregion

        #region UpdateDateTime

        public DateTime? UpdateDateTime
        {
            get
            {
                return this._updateDateTime;
            }
            // Also fills AddDateTime when it is still null, so a new object given only an update
            // stamp is inserted with the same add date.
            set
            {
                this._updateDateTime = value;
                this._updateDateTimeParameter.Value = this.UpdateDateTime;

                if (this.AddDateTime == null)
                {
                    this.AddDateTime = value;
                }
            }
        }

        #endregion

        #region LastUsedDateTime

        public DateTime? LastUsedDateTime
        {
            get
            {
                return this._lastUsedDateTime;
            }
            set
            {
                this._lastUsedDateTime = value;
                this._lastUsedDateTimeParameter.Value = this.LastUsedDateTime;
            }
        }

        #endregion

        #region BackgroungColor

        public Color? BackgroungColor
        {
            get
            {
                return this._backgroungColor;
            }
            set
            {
                this._backgroungColor = value;

                if (this.BackgroungColor != null)
                {
                    this._backgroungColorParameter.Value = BackgroungColor.Value;
                }
                else
                {
                    this._backgroungColorParameter.Value = null;
                }
            }
        }

        #endregion

        #region ImageHeight

        public Int64? ImageHeight
        {
            get
            {
                return this._imageHeight;
            }
            set
            {
                this._imageHeight = value;
                this._imageHeightParameter.Value = this.ImageHeight;
            }
        }

        #endregion

        #region ImageWidth

        public Int64? ImageWidth
        {
            get
            {
                return this._imageWidth;
            }
            set
            {
                this._imageWidth = value;
                this._imageWidthParameter.Value = this.ImageWidth;
            }
        }

        #endregion

        #region ImagePosition

        public Int16? ImagePosition
        {
            get
            {
                return this._imagePosition;
            }
            set
            {
                this._imagePosition = value;
                this._imagePositionParameter.Value = this.ImagePosition;
            }
        }

        #endregion

        #region For format of image

        /// <summary>
        /// Ratio of the image's own width to height; throws if either is null.
        /// </summary>
        public string GetRatio()
        {
            return this.GetRatio(this._imageWidth.Value, this._imageHeight.Value);
        }

        /// <summary>
        /// Divides val1 by val2 as doubles and turns the result into a fraction string; for 1920
        /// and 1080 the class receives 1.777… and returns its fraction text. Any exception gives an
        /// empty string.
        /// </summary>
        public string GetRatio(Int64 val1, Int64 val2)
        {
            try
            {
                double result = (double)val1 / val2;
                Mehroz.Fraction frac = new Mehroz.Fraction(result);

                return frac.ToString();
            }
            catch
            {
            }

            return "";
        }

        #endregion

        #endregion

        #region Create/Insert/Delete/Update

        /// <summary>
        /// CreateTable
        /// </summary>
        public void CreateTable()
        {
            // Column order here fixes the ordinals FillObjectFromDataReader reads. The composite
            // primary key makes name plus directory unique, which Insert checks beforehand through
            // Exist.
            List<string> results = new List<string>();

            string resultReq = "CREATE TABLE ";
            resultReq += this._tableNameWallpaperFile;

            resultReq += " (";
            resultReq += "FileName          VARCHAR(255)  NOT NULL,";
            resultReq += "FileDirectory     VARCHAR(255)  NOT NULL,";
            resultReq += "FileSize          INTEGER       NOT NULL DEFAULT 0,";
            resultReq += "AddDateTime       TIMESTAMP     NOT NULL,";
            resultReq += "UpdateDateTime    TIMESTAMP,";
            resultReq += "LastUsedDateTime  TIMESTAMP,";
            resultReq += "BackgroundColor   INTEGER       DEFAULT NULL,";
            resultReq += "ImageHeight       INTEGER       DEFAULT NULL,";
            resultReq += "ImageWidth        INTEGER       DEFAULT NULL,";
            resultReq += "PRIMARY KEY (FileName, FileDirectory));";

            results.Add(resultReq);

            this.ExecuteNonQuery(results);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <returns>true if correctly inserted</returns>
        public bool Insert()
        {
            // Returns false without a key; an existing row raises DB_WallpaperFileException
            // instead of returning false.
            if (string.IsNullOrEmpty(this.FileName) || string.IsNullOrEmpty(this.FileDirectory))
            {
                return false;
            }
            if (this.Exist())
            {
                throw new DB_WallpaperFileException(MessageApp.WALLPAPER_FILE_EXIST_IN_DB);
            }

            // A missing add date is stamped with the local time now.
            if (this.AddDateTime == null)
            {
                this.AddDateTime = DateTime.Now;
            }

            this.ClearParameters();
            this.AddParameter(this._fileNameParameter);
            this.AddParameter(this._fileDirectoryParameter);
            this.AddParameter(this._fileSizeParameter);
            this.AddParameter(this._addDateTimeParameter);
            this.AddParameter(_updateDateTimeParameter);

            string cmdText = "INSERT INTO ";
            cmdText += this._tableNameWallpaperFile;

            // Only key, size and dates are inserted; colour and dimensions stay at their NULL
            // defaults until SaveImageInformation writes the dimensions.
            cmdText += " (FileName, FileDirectory, FileSize, AddDateTime, UpdateDateTime) ";
            cmdText += "VALUES ({0}, {1}, {2}, {3}, {4});";

            cmdText = string.Format(cmdText,
                this._fileNameParameter.ParameterName, this._fileDirectoryParameter.ParameterName,
                this._fileSizeParameter.ParameterName,
                this._addDateTimeParameter.ParameterName, this._updateDateTimeParameter.ParameterName);

            if (this.ExecuteNonQuery(cmdText) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <returns>true if correctly updated</returns>
        public bool Update()
        {
            // Rewrites only FileSize and UpdateDateTime for this key; false when the key is
            // missing or no row matched.
            if (string.IsNullOrEmpty(this.FileName) || string.IsNullOrEmpty(this.FileDirectory))
            {
                return false;
            }

            this.ClearParameters();
            this.AddParameter(this._fileNameParameter);
            this.AddParameter(this._fileDirectoryParameter);
            this.AddParameter(this._fileSizeParameter);
            this.AddParameter(this._updateDateTimeParameter);

            string cmdText = "UPDATE ";
            cmdText += this._tableNameWallpaperFile;

            cmdText += " SET  FileSize = {0}, UpdateDateTime = {1} ";

            cmdText += "WHERE FileName = {2} AND FileDirectory = {3};";

            cmdText = string.Format(cmdText,
                this._fileSizeParameter.ParameterName,
                this._updateDateTimeParameter.ParameterName,
                this._fileNameParameter.ParameterName, this._fileDirectoryParameter.ParameterName);

            if (this.ExecuteNonQuery(cmdText) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Remove
        /// </summary>
        /// <returns>true if correctly Removed</returns>
        public bool Remove()
        {
            // Deletes this object's row by name and directory; false when the key is missing or no
            // row matched.
            if (string.IsNullOrEmpty(this.FileName) || string.IsNullOrEmpty(this.FileDirectory))
            {
                return false;
            }

            this.ClearParameters();
            this.AddParameter(this._fileNameParameter);
            this.AddParameter(this._fileDirectoryParameter);

            string cmdText = "DELETE FROM ";
            cmdText += this._tableNameWallpaperFile;
            cmdText += " WHERE FileName = {0}";
            cmdText += " AND FileDirectory = {1}";

            cmdText = string.Format(cmdText,
                this._fileNameParameter.ParameterName,
                this._fileDirectoryParameter.ParameterName);

            if (this.ExecuteNonQuery(cmdText) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exist
        /// </summary>
        /// <returns>True if exist</returns>
        public bool Exist()
        {
            // False for a missing key, a null reader or a count of 0; otherwise true.
            SQLiteDataReader result = null;
            try
            {
                if (string.IsNullOrEmpty(this.FileName) || string.IsNullOrEmpty(this.FileDirectory))
                {
                    return false;
                }

                this.ClearParameters();
                this.AddParameter(this._fileNameParameter);
                this.AddParameter(this._fileDirectoryParameter);

                string cmdText = "SELECT COUNT(*) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;

                cmdText += " WHERE FileName = {0}";
                cmdText += " AND FileDirectory = {1}";

                cmdText = string.Format(cmdText,
                    this._fileNameParameter.ParameterName,
                    this._fileDirectoryParameter.ParameterName);

                result = this.ExecuteReader(cmdText);

                if (result == null)
                {
                    return false;
                }

                if (result.FieldCount > 0)
                {
                    result.Read();

                    if (result.GetInt32(0) == 0)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// DeleteAll
        /// </summary>
        /// <returns>Numbre of delete</returns>
        public int DeleteAll()
        {
            // Empties the table but keeps it; returns the number of deleted rows.
            this.ClearParameters();

            string cmdText = "DELETE FROM ";
            cmdText += this._tableNameWallpaperFile;
            cmdText += ";";

            return this.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// Count
        /// </summary>
        /// <returns>number of rows present</returns>
        public int Count()
        {
            // Rows in the whole table; 0 when no reader or no field comes back.
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();

                string cmdText = "SELECT COUNT(*) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    return result.GetInt32(0);
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return 0;
        }

        /// <summary>
        /// Count_Free, nombre de fichier où LastUsedDate IS NULL
        /// </summary>
        /// <returns>ressources Free</returns>
        public int Count_Free()
        {
            // With Count_NotFree it splits the table on LastUsedDateTime, so the two counts add up
            // to Count() for the same table state.
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();

                string cmdText = "SELECT COUNT(*) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;
                cmdText += " WHERE WallpaperFile.LastUsedDateTime IS NULL";

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    return result.GetInt32(0);
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return 0;
        }

        /// <summary>
        /// Count_NotFree, nombre de fichier où LastUsedDate IS NOT NULL
        /// </summary>
        /// <returns>ressources not free</returns>
        public int Count_NotFree()
        {
            SQLiteDataReader result = null;
            try
            {
                this.ClearParameters();

                string cmdText = "SELECT COUNT(*) AS RESULTREQ FROM ";
                cmdText += this._tableNameWallpaperFile;
                cmdText += " WHERE WallpaperFile.LastUsedDateTime IS NOT NULL";

                result = this.ExecuteReader(cmdText);

                if (result != null && result.FieldCount > 0)
                {
                    result.Read();
                    return result.GetInt32(0);
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Close();
                }
            }

            return 0;
        }

        #endregion
    }
}
