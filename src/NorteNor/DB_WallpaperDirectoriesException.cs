using System;
using System.Data.SQLite;
using FilesFunction.Common;

namespace NorteNor
{
    /// <summary>
    /// Exception handling
    /// </summary>
    public class DB_WallpaperDirectoriesException : Exception
    {
        /// <summary>
        /// Exception handling
        /// </summary>
        /// <param name="message">Message of exception</param>
        public DB_WallpaperDirectoriesException(string message) :
            base(message)
        { }
    }
}
