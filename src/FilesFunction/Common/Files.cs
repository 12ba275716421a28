using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace FilesFunction.Common
{
    /// <summary>
    /// Description résumée de Files.
    /// </summary>
    class Files
    {


        // /////////////////
        // Return True if the Path exist else False
        //
        // parameter => thePath : Path to test
        //
        public static bool FileExist(string thePath)
        {
            // File.Exists returns false for a directory path, for null or empty input and when the
            // caller lacks permission, so false does not prove the path is free.
            if (File.Exists(thePath))
            {
                return true;
            }
            return false;
        }

        // /////////////////
        // Delete file if it's possible
        //
        // parameter => thePath : File to delete
        //
        public static bool FileDelete(string thePath)
        {
            try
            {
                // File.Delete does not throw when the file is absent, so true is also returned for
                // a path that never existed.
                File.Delete(thePath);
                return true;
            }
            catch
            {
                // Every failure (locked file, read-only file, bad path, no access) collapses into
                // false; the caller cannot tell which one happened.
                return false;
            }
        }

        // /////////////////
        // Size of the file if Error return 0 if File not exist return 0
        //
        // parameter => thePath : File to measure
        //
        public static long FileSize(string thePath)
        {
            // if the file is not exist return 0 => absorb the error "impossible to find the file.."
            if (FileExist(thePath) == false)
            {
                // Zero is returned both for a missing file and for an empty file, so a size of 0
                // does not mean the file exists.
                return 0;
            }

            FileInfo theFile = new FileInfo(thePath);
            return theFile.Length;
        }

        // /////////////////
        // Return True if the Directory is empty
        //
        // parameter => path : Path directory to test
        //
        public static bool IsDirectoryEmpty(string path)
        {
            try
            {
                DirectoryInfo TestDirectory = new DirectoryInfo(path);
                // Both files and subdirectories are counted, so a directory holding only an empty
                // subfolder is not empty.
                FileSystemInfo[] fileSystemInfos = TestDirectory.GetFileSystemInfos();
                if (fileSystemInfos.Length == 0)
                {
                    return true;
                }
            }
            catch
            {
                // An unreadable or missing directory reports false, the same as a directory with
                // content.
                return false;
            }

            return false;
        }

        // /////////////////
        // Check if the string ends with "\"
        //
        // parameter => thePath : First path
        //
        public static string CheckPath(string thePath)
        {
            // Only a backslash counts as a separator here; a path ending with "/" still gets "\"
            // appended.
            if (thePath.EndsWith(@"\"))
            {
                return thePath;
            }
            else
            {
                return (thePath + @"\");
            }
        }


        // /////////////////
        // Merge the 2 string thePath1 and thePath2 with the good object if they do not finish with "\"
        //
        // parameter => thePath1 : First path
        //           => thePath2 : Second path
        //

        public static string CheckPath(string thePath1, string thePath2)
        {
            // Path.Combine returns thePath2 alone when it is rooted, dropping thePath1.
            return (System.IO.Path.Combine(thePath1, thePath2));
        }

        // /////////////////
        // List all the files that respect the list of extension
        //
        // parameter => theRep : the Directory
        //           => The List of extensions 
        //           => TheAllDirectory : if true read the subdirectory
        //
        public static List<string> ListFiles(string theRep, List<string> theLstExt, bool theAllDirectory)
        {
            List<string> lstFile = new List<string>();

            // loop all the extension f the directory
            for (int cptExt = 0; cptExt < theLstExt.Count; cptExt++)
            {
                //Add the files of the current directory with the searched extensions
                if (theAllDirectory) //with sub directory
                {
                    // Each extension runs its own search, so a file matching two listed extensions
                    // is added twice and its size counted twice in InfoDirectory.
                    lstFile.AddRange(Directory.GetFiles(theRep, "*." + theLstExt[cptExt], System.IO.SearchOption.AllDirectories));
                }
                else // Only the root directory
                {
                    // Without AllDirectories only the top folder is searched; a missing folder
                    // throws here, unlike the other helpers.
                    lstFile.AddRange(Directory.GetFiles(theRep, "*." + theLstExt[cptExt]));
                }
            }
            return lstFile;
        }


        // /////////////////
        // Info of the directory extension
        //
        // parameter => theDir : the Directory
        //           => theExt : Type de fichier à rechercher
        //           => theAllDirectory : if true read the subdirectory
        //           => theSize : return size
        //           => theNbFiles :retour Nombre
        //
        public static void InfoDirectory(string theRep, List<string> theLstExt, bool theAllDirectory, out long theNbFiles, out long theSize)
        {
            long calcSize = 0;
            List<string> fileList;

            fileList = ListFiles(theRep, theLstExt, theAllDirectory);

            for (int cpt = 0; cpt < fileList.Count; cpt++)
            {
                // Each file is checked for existence again, so a file removed after listing adds 0
                // bytes but still counts in theNbFiles.
                calcSize += FileSize(fileList[cpt]);
            }

            theNbFiles = fileList.Count;
            theSize = calcSize;
        }

        // /////////////////
        // Check if the path is a sub directory
        //
        // parameter => theRep1 : Directory 1
        //           => theRep2 : Directory 2
        //
        public static bool isSubRep(string theRep1, string theRep2)
        {
            if ((String.IsNullOrEmpty(theRep1) == true) || (String.IsNullOrEmpty(theRep2) == true))
            {
                return false;
            }

            // Equal paths count as a subdirectory; otherwise theRep1 must be followed by a path
            // separator, so "C:\Pics" does not match "C:\Pictures".
            return theRep2.Equals(theRep1, StringComparison.InvariantCultureIgnoreCase)
                || theRep2.StartsWith(theRep1.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase);
        }

        // ///////////////////
        // Lance un exe ou autre programme windows file = path c:/../fich.exe retour fonction true si OK sinon fasle
        public static bool Launch(string file)
        {
            Process proc = new Process();
            try
            {
                proc.StartInfo.FileName = file;
                // Start with the default UseShellExecute opens documents with their associated
                // program, not only executables.
                proc.Start();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                proc.Dispose();
            }
        }
    }
}
