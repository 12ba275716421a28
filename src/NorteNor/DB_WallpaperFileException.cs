/*
 * An Exception subclass that only forwards a message to its base.
 */
using System; 
namespace NorteNor 
{
    public class DB_WallpaperFileException : Exception
     {
        
        public DB_WallpaperFileException(string message)
            : base(message) { }
    } 
}
