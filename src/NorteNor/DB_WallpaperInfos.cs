/*
 * Maps one row of the WallpaperFilesInfos table, keyed by image height, image width, screen height
 * and screen width, to a stored wallpaper position. Each property setter copies its value into a
 * matching SQLiteParameter field, so the parameters always carry the current values; each query
 * method rebuilds the base class's parameter list with the subset it needs and writes the
 * parameter names into the SQL as placeholders. FillPosition is the main path: it reads the stored
 * position through SelectEntity and, when no row matches, computes one with getWallpaperPos and
 * inserts it.
 */
using System;
using System.Windows.Forms;
using FilesFunction.Common;
using NorteNor.Common;
using static NorteNor.Common.WinAPI;
using NorteNor.Properties;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using System.Data;

namespace NorteNor
{
    //Represent one table in the DB
    public class DB_WallpaperInfos : DB.DBCommunication, IDB_WallpaperInfos, DB.IDBTable
    {

        // properties            
        public Nullable<long> ImageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                _imageHeight = value;
                // Keeping the parameter in step here lets the query methods add the parameter
                // without assigning values; setting null also stores null in the parameter.
                _imageHeightParameter.Value = ImageHeight;
            }
        }

        // properties            
        public Nullable<long> ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                _imageWidth = value;
                _imageWidthParameter.Value = ImageWidth;
            }
        }
        public Nullable<long> ScreenHeight
        {
            get
            {
                return _screenHeight;
            }
            set
            {
                _screenHeight = value;
                _screenHeightParameter.Value = ScreenHeight;
            }
        }
        public Nullable<long> ScreenWidth
        {
            get
            {
                return _screenWidth;
            }
            set
            {
                _screenWidth = value;
                _screenWidthParameter.Value = ScreenWidth;
            }
        }
        public Nullable<short> ImagePosition
        {
            get
            {
                return _imagePosition;
            }
            set
            {
                _imagePosition = value;
                _imagePositionParameter.Value = ImagePosition;
            }
        }

        // private properties
        string _tableNameImageInfo = "WallpaperFilesInfos";

        // variable Parameters        
        SQLiteParameter _imageHeightParameter = new SQLiteParameter("@wallimageheight", DbType.Int32);
        Nullable<long> _imageHeight = null;
        SQLiteParameter _imageWidthParameter = new SQLiteParameter("@wallimagewidth", DbType.Int32);
        Nullable<long> _imageWidth = null;
        SQLiteParameter _screenHeightParameter = new SQLiteParameter("@wallscreenheight", DbType.Int32);
        Nullable<long> _screenHeight = null;
        SQLiteParameter _screenWidthParameter = new SQLiteParameter("@wallscreenwidth", DbType.Int32);
        Nullable<long> _screenWidth = null;
        /// <summary>
        /// The position travels as a 16-bit value to match the SMALLINT column and the short
        /// produced by FctSettings.WallpaperPositionToShort.
        /// </summary>
        SQLiteParameter _imagePositionParameter = new SQLiteParameter("@wallimageposition", DbType.Int16);
        Nullable<short> _imagePosition = null;

        // Contstructor
        public DB_WallpaperInfos()
        { }

        // Contstructor
        public DB_WallpaperInfos(long imgHeight, long imgWidth, long scrHeight, long scrWidth)
        {
            // ImagePosition is left null, so Insert and Update return false until it is set, for
            // example by FillPosition.
            ImageHeight = imgHeight;
            ImageWidth = imgWidth;
            ScreenHeight = scrHeight;
            ScreenWidth = scrWidth;
        }

        // Creation table 
        public void CreateTable()
        {
            // The statement has no IF NOT EXISTS clause, so SQLite rejects it when the table
            // already exists; how that surfaces depends on ExecuteNonQuery in the base class.
            string Req = "";
            Req = "CREATE TABLE ";
            Req += _tableNameImageInfo;
            Req += " (";
            Req += "ImageHeight     INTEGER     NOT NULL,";
            Req += "ImageWidth      INTEGER     NOT NULL,";
            Req += "ScreenHeight    INTEGER     NOT NULL,";
            Req += "ScreenWidth     INTEGER     NOT NULL,";
            Req += "ImagePosition   SMALLINT    NOT NULL,";
            // The composite key allows at most one position per image size and screen size, so a
            // second Insert with the same four values violates the key; FillPosition looks the row
            // up before inserting.
            Req += "PRIMARY KEY (ImageHeight, ImageWidth, ScreenHeight, ScreenWidth));";
            ExecuteNonQuery(Req);
        }

        // Insertion of the entity in Table
        public bool Insert()
        {
            // Every column is NOT NULL, so a missing value returns false before any SQL is sent.
            if ((ImageHeight == null) || (ImageWidth == null) ||
                (ScreenHeight == null) || (ScreenWidth == null) ||
                (ImagePosition == null))
            {
                return false;
            }

            // The list is rebuilt on each call because the query methods use different subsets of
            // the five parameters.
            ClearParameters();
            AddParameter(_imageHeightParameter);
            AddParameter(_imageWidthParameter);
            AddParameter(_screenHeightParameter);
            AddParameter(_screenWidthParameter);
            AddParameter(_imagePositionParameter);

            string Req = "INSERT INTO ";
            Req += _tableNameImageInfo;
            Req += " (ImageHeight, ImageWidth, ScreenHeight, ScreenWidth, ImagePosition) ";
            Req += "VALUES ({0}, {1}, {2}, {3}, {4});";
            // String.Format writes parameter names such as @wallimageheight into the text, not
            // values; the values travel in the added parameters.
            Req = String.Format(
                    Req,
                    _imageHeightParameter.ParameterName,
                    _imageWidthParameter.ParameterName,
                    _screenHeightParameter.ParameterName,
                    _screenWidthParameter.ParameterName,
                    _imagePositionParameter.ParameterName);

            // True only when at least one row was affected.
            if (ExecuteNonQuery(Req) > 0)
            {
                return true;
            }
            return false;
        }

        // Update entity in Table
        public bool Update()
        {
            if ((ImageHeight == null) || (ImageWidth == null) ||
                (ScreenHeight == null) || (ScreenWidth == null) ||
                (ImagePosition == null))
            {
                return false;
            }

            ClearParameters();
            AddParameter(_imageHeightParameter);
            AddParameter(_imageWidthParameter);
            AddParameter(_screenHeightParameter);
            AddParameter(_screenWidthParameter);
            AddParameter(_imagePositionParameter);

            string Req = "UPDATE ";
            Req += _tableNameImageInfo;
            // Only ImagePosition changes; the four size columns pick the row, so Update returns
            // false when no row has those sizes.
            Req += " SET  ImagePosition = {0} ";
            Req += "WHERE ImageHeight = {1} AND ImageWidth = {2}";
            Req += " AND ScreenHeight = {3} AND ScreenWidth = {4};";
            Req = String.Format(Req,
                                  _imagePositionParameter.ParameterName,
                                  _imageHeightParameter.ParameterName,
                                  _imageWidthParameter.ParameterName,
                                  _screenHeightParameter.ParameterName,
                                  _screenWidthParameter.ParameterName);
            if (ExecuteNonQuery(Req) > 0)
            {
                return true;
            }
            return false;
        }

        // Remove one entity from table
        public bool Remove()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        // Check if the entity exist in Table
        public bool Exist()
        {
            SQLiteDataReader odrSql = null;
            try
            {
                // ImagePosition is not part of the lookup, so it may still be null here.
                if ((ImageHeight == null) || (ImageWidth == null) ||
                    (ScreenHeight == null) || (ScreenWidth == null))
                {
                    return false;
                }

                ClearParameters();
                AddParameter(_imageHeightParameter);
                AddParameter(_imageWidthParameter);
                AddParameter(_screenHeightParameter);
                AddParameter(_screenWidthParameter);

                string Req = "SELECT COUNT(*) AS RESULTREQ FROM ";
                Req += _tableNameImageInfo;
                Req += " WHERE ImageHeight = {0}";
                Req += " AND ImageWidth = {1}";
                Req += " AND ScreenHeight = {2}";
                Req += " AND ScreenWidth = {3}";
                Req = String.Format(Req,
                            _imageHeightParameter.ParameterName,
                            _imageWidthParameter.ParameterName,
                            _screenHeightParameter.ParameterName,
                            _screenWidthParameter.ParameterName);

                odrSql = ExecuteReader(Req);
                if (odrSql == null)
                {
                    return false;
                }
                // COUNT(*) yields one row, so GetInt32 reads the count; a count of 0 returns false
                // and any other count reaches the final return true.
                if ((odrSql.FieldCount) > 0)
                {
                    odrSql.Read();
                    if (odrSql.GetInt32(0) == 0)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                // The finally block closes the reader on every path, including the early returns
                // inside the try.
                if (odrSql != null)
                {
                    odrSql.Close();
                }
            }

            return true;
        }

        // Count the number of entities in Table
        public int Count()
        {
            SQLiteDataReader odrSql = null;
            try
            {
                // This query has no placeholders, so the list is only emptied.
                ClearParameters();

                string Req = "SELECT COUNT(*) AS RESULTREQ FROM ";
                Req += _tableNameImageInfo;

                odrSql = ExecuteReader(Req);
                // An empty table still returns one row holding 0, so the final return 0 is only
                // reached without columns or when the query fails.
                if (odrSql != null && (odrSql.FieldCount) > 0)
                {
                    odrSql.Read();
                    return (odrSql.GetInt32(0));
                }
            }
            finally
            {
                if (odrSql != null)
                {
                    odrSql.Close();
                }
            }
            return 0;
        }

        // Delete all the entities in Table
        public int DeleteAll()
        {
            ClearParameters();

            string Req = "DELETE FROM ";
            Req += _tableNameImageInfo;
            Req += ";";

            // Returns the number of deleted rows as reported by ExecuteNonQuery.
            return ExecuteNonQuery(Req);
        }

        // Read the position from Table, else compute it and insert it
        public bool FillPosition()
        {
            // On a hit, SelectEntity has already set ImagePosition through its setter, so nothing
            // is computed.
            if (SelectEntity())
            {
                return true;
            }
            else
            {
                // Insert still needs all four sizes: with image sizes set but screen sizes null,
                // the lookup fails, a position is computed and Insert returns false.
                ImagePosition = FctSettings.WallpaperPositionToShort(getWallpaperPos());
                return Insert();
            }
        }

        // Select entity in Table
        private bool SelectEntity()
        {
            SQLiteDataReader odrSql = null;
            try
            {
                if ((ImageHeight == null) || (ImageWidth == null) ||
                    (ScreenHeight == null) || (ScreenWidth == null))
                {
                    return false;
                }

                ClearParameters();
                AddParameter(_imageHeightParameter);
                AddParameter(_imageWidthParameter);
                AddParameter(_screenHeightParameter);
                AddParameter(_screenWidthParameter);

                string Req = "SELECT ImagePosition FROM ";
                Req += _tableNameImageInfo;
                Req += " WHERE ImageHeight = {0}";
                Req += " AND ImageWidth = {1}";
                Req += " AND ScreenHeight = {2}";
                Req += " AND ScreenWidth = {3}";
                Req = String.Format(Req,
                            _imageHeightParameter.ParameterName,
                            _imageWidthParameter.ParameterName,
                            _screenHeightParameter.ParameterName,
                            _screenWidthParameter.ParameterName);
                odrSql = ExecuteReader(Req);
                // HasRows separates no match from a match; the primary key allows at most one
                // matching row, so the first row is the only one.
                if ((odrSql.FieldCount > 0) && (odrSql.HasRows))
                {
                    odrSql.Read();
                    // Assigning through the property also refreshes _imagePositionParameter for a
                    // later Update.
                    ImagePosition = odrSql.GetInt16(0);
                    return true;
                }
                return false;
            }
            catch
            {
                // Any database error becomes false, which makes FillPosition compute a position
                // and try to insert it.
                return false;
            }
            finally
            {
                if (odrSql != null)
                {
                    odrSql.Close();
                }
            }
        }

        // ////////////////////
        // Get the best position
        // return : the position to use for the wallpaper
        // ////////////////////
        private WallpaperPosition getWallpaperPos()
        {
            try
            {
                // If Null return Center
                if ((ImageHeight == null) || (ImageWidth == null))
                {
                    return WallpaperPosition.Center;
                }

                // Calcul image ratio
                double imageRatio = (double)ImageWidth.Value / ImageHeight.Value;
                // Calcul screen ratio
                double screenRatio = CurrentDesktopWallpaper.GetEcranSizeRatio();

                // If the screen ratio is not possible
                if (screenRatio == 0)
                {
                    // A screen ratio of 0 is taken as unavailable and the default Center is used.
                    return WallpaperPosition.Center;
                }

                // If the image ratio and screen ratio are the same return stretch
                if (screenRatio == imageRatio)
                {
                    // Exact double comparison, so a ratio that differs only by rounding falls
                    // through to the size test.
                    return WallpaperPosition.Stretch;
                }

                // Images are not resized if they are below 640x480
                if ((ImageWidth < 640) && (ImageHeight < 480))
                {
                    // Both sides must be small: 320x240 gives Tile, while 800x400 and 600x500 fall
                    // through to Center.
                    return WallpaperPosition.Tile;
                }

                return WallpaperPosition.Center;
            }
            catch (Exception ex)
            {
                // The error is shown through the ManageException singleton and Center is still
                // returned so the caller gets a usable position.
                Manage_Exception.ManageException.Instance.ShowException(ex);
                return WallpaperPosition.Center;
            }
        }
    }
}
