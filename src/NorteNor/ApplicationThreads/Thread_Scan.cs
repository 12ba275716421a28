/*
 * Scans the wallpaper directories stored in the database on a background thread and brings the
 * database's file records in line with the disk. ThreadLoop runs in phases: it expands the
 * configured directories (with subdirectories where asked) and sorts the paths. It splits them
 * into ones whose records only get a new date and ones whose files are listed again, then inserts
 * or updates each listed file and finally calls DeleteDifferentDateTime with the run's timestamp.
 * Each phase fills the private progress fields and raises ChangeStatus, so subscriber code runs on
 * the scan thread. The static isWorking flag is shared by every instance.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

using NorteNor.Common;
using NorteNor.RessourceApp;
using FilesFunction.Common;
using NorteNor.ApplicationObject;


namespace NorteNor.ApplicationThreads
{
    /// <summary>
    /// Thread d'ajout de fichiers et de répertoires en base de données.
    /// </summary>
    class Thread_Scan
    {
        //-------------------------------------------
        // Evènement
        //-------------------------------------------
        /// <summary>
        /// Ajout de l'évènement.
        /// Evènement  déclenché lors d'une modification du status.
        /// </summary>
        public event EventHandler<StatusEventArgs> ChangeStatus;
        /// <summary>
        /// Lancer l'évèneemnt chnagement de status.
        /// </summary>
        private void OnChangeStatus()
        {
            // Handlers are invoked on the scan thread itself; with no subscriber the status change
            // is simply not reported.
            if (ChangeStatus != null)
            {
                // The arguments copy the current values, so a handler sees one consistent snapshot
                // even though the worker keeps overwriting the fields.
                ChangeStatus(this, new StatusEventArgs(_progress_current, _progress_max, _message, _currentDir, _currentFile));
            }
        }

        //-------------------------------------------
        // variable et déclaration
        //-------------------------------------------
        /// <summary>
        /// Fichier en train d'être traité.
        /// </summary>
        public string CurrentFile
        {
            // Like the other status properties, this reads a field that the worker thread
            // overwrites as it goes, so a poll returns whatever value was last written.
            get { return _currentFile; }
        }
        /// <summary>
        /// Répertoire en train d'être traité.
        /// </summary>
        public string CurrentDirectory
        {
            get { return _currentDir; }
        }

        /// <summary>
        /// Maximum de la progress bar.
        /// </summary>
        public int ProgressMax
        {
            get { return _progress_max; }
        }

        /// <summary>
        /// Position de la Progress bar.
        /// </summary>
        public int ProgressCurrent
        {
            get { return _progress_current; }
        }

        /// <summary>
        /// Message d'évolution du traitement. 
        /// </summary>
        public string MessageEvolution
        {
            get { return _message; }
        }

        /// <summary>
        /// Static, so the flag is one value for all Thread_Scan instances rather than one per scan;
        /// its setter is internal, so only code in this assembly can change it.
        /// </summary>
        private static bool _isWorking;

        /// <summary>
        /// indique si le thread d'ajout est en cours de traitement.
        /// </summary>
        public static bool isWorking
        {
            get { return _isWorking; }
            internal set { _isWorking = value; }
        }

        /// <summary>
        /// Thread principal.
        /// </summary>
        private Thread _ThreadScan;

        //Current directory & file.
        private string _currentDir;
        private string _currentFile;

        //Information de position du thread pour la progress bar.
        private int _progress_max;
        private int _progress_current;
        private string _message;

        //-------------------------------------------
        // Gestion du thread
        //-------------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        public Thread_Scan()
        {
            // The directory and file names start as empty strings rather than null; _message is
            // not set here and stays null until ThreadLoop assigns it.
            _currentDir = "";
            _currentFile = "";
            _progress_max = 0;
            _progress_current = 0;
            // The thread is created once per instance, and Start only starts an Unstarted thread,
            // so scanning again needs a new Thread_Scan.
            _ThreadScan = new Thread(new ThreadStart(ThreadLoop));
            _ThreadScan.Name = "NorteNor_AddFilesWallpaper";
        }

        /// <summary>
        /// Start.
        /// </summary>
        public void Start()
        {
            // A second call, whether during or after the scan, does nothing.
            if (_ThreadScan.ThreadState == ThreadState.Unstarted)
            {

                // Setting the flag before starting lets a caller that checks isWorking straight
                // after this call see true before ThreadLoop has begun.
                isWorking = true;
                _ThreadScan.Start();
            }

        }

        /// <summary>
        /// Retourne si le thread est en cours d'exécution;
        /// </summary>
        public bool isAlive()
        {
            // Unlike the static isWorking, this reflects only this instance's thread.
            return _ThreadScan.IsAlive;
        }
        /// <summary>
        /// Stop.
        /// </summary>
        public void Stop()
        {
            isWorking = false;
            // Abort ends ThreadLoop wherever it is, so the final DeleteDifferentDateTime call and
            // the clearing of isWorking at its end are skipped; isWorking is cleared here instead.
            _ThreadScan.Abort();
        }

        /// <summary>
        /// le thread lui même.
        /// </summary>
        private void ThreadLoop()
        {

            isWorking = true;



            int Pos = 0;
            // One timestamp for the whole run: every directory date update and every inserted or
            // updated file gets this value, and the final DeleteDifferentDateTime call is given
            // the same value.
            DateTime _updateTime = DateTime.Now;

            // These remember the last directory that started a group of children sharing its
            // classification; since the list is sorted, a parent comes before the paths below it,
            // so Files.isSubRep can let those children skip the count checks.
            String _currentDir_Skip = "";
            String _currentDir_SyncDB = "";

            // _lstAllDirectories_Maj holds directories whose records only get the new date;
            // _lstAllDirectories_Ins holds directories whose files are listed and then inserted or
            // updated one by one.
            List<string> _lstFiles = new List<string>();
            List<String> _lstAllDirectories = new List<String>();
            List<String> _lstAllDirectories_Ins = new List<String>();
            List<String> _lstAllDirectories_Maj = new List<String>();

            DB_WallpaperDirectories _list_directories = new DB_WallpaperDirectories();
            DB_WallpaperFile _db_wallpaper = new DB_WallpaperFile();

            List<IDB_WallpaperDirectories> lst = _list_directories.getAll();

            _message = MessageApp.SCAN_GETLISTDIR;


            // In this first phase progress counts configured entries, not the directories found
            // under them.
            _progress_max = lst.Count;
            foreach (IDB_WallpaperDirectories item in lst)
            {

                _progress_current = Pos + 1;
                _currentDir = item.WallpaperDirectory;
                
                OnChangeStatus();

                if (item.WithSubDirectory == true)
                {
                    // Subdirectories are appended to the shared list through ref, so entries from
                    // every configured root accumulate in one list.
                    Directory_Function.getAllDirectories(item.WallpaperDirectory, ref _lstAllDirectories, false);
                    
                }
                // The root itself is added only if not already present, for example when it was
                // already found as a subdirectory of an earlier root.
                if (!_lstAllDirectories.Contains(item.WallpaperDirectory))
                {
                    _lstAllDirectories.Add(item.WallpaperDirectory);
                }
                Pos += 1;
            }

            // Sorting puts a directory before the paths that start with it, e.g. D:\W before
            // D:\W\a, which the sync-root shortcut below relies on.
            _lstAllDirectories.Sort();

            if (_lstAllDirectories.Count > 0)
            {
                _progress_max = _lstAllDirectories.Count;
                _message = MessageApp.SCAN_SEARCHFILES;
                Pos = 0;
                while (Pos < _lstAllDirectories.Count)
                {
                    _progress_current = Pos + 1;
                    _currentDir = _lstAllDirectories[Pos];
                    
                    OnChangeStatus();

                    // The database count includes subdirectories; zero means nothing under this
                    // path is recorded, so it goes straight to the insert list.
                    int cntfiles = _db_wallpaper.getNumberWallpaper(_lstAllDirectories[Pos],true);
                    if (cntfiles > 0)
                    {
                        
                        // Example: if D:\W matched the database with its subdirectories and became
                        // the sync root, D:\W\a and D:\W\b then go to the update list without
                        // being counted again.
                        if (Files.isSubRep(_currentDir_SyncDB, _lstAllDirectories[Pos]) == false)
                        {
                            // The whole tree is compared first; if it matches, this path becomes
                            // the new sync root and its descendants are covered by it.
                            if (isSyncWithDb(_lstAllDirectories[Pos], true))
                            {
                                _currentDir_SyncDB = _lstAllDirectories[Pos];
                                _lstAllDirectories_Maj.Add(_lstAllDirectories[Pos]);
                            }
                            else
                            {
                                // Otherwise only the directory's own files are compared: a match
                                // means just its dates are refreshed, a mismatch means its files
                                // are listed again.
                                if (!isSyncWithDb(_lstAllDirectories[Pos], false))
                                {
                                    _lstAllDirectories_Ins.Add(_lstAllDirectories[Pos]);
                                }
                                else
                                {
                                    _lstAllDirectories_Maj.Add(_lstAllDirectories[Pos]);
                                }
                            }
                        }
                        else
                        {
                            _lstAllDirectories_Maj.Add(_lstAllDirectories[Pos]);
                        }
                    }
                    else
                    {
                        // Either branch puts the directory on the insert list; only the first also
                        // records it in _currentDir_Skip.
                        if (Files.isSubRep(_currentDir_Skip, _lstAllDirectories[Pos]) == false)
                        {
                            _lstAllDirectories_Ins.Add(_lstAllDirectories[Pos]);
                            _currentDir_Skip = _lstAllDirectories[Pos];
                        }
                        else
                        {
                            _lstAllDirectories_Ins.Add(_lstAllDirectories[Pos]);
                        }
                    }
                    
                    Pos++;
                }
            }


            // Cleared so the later phases do not go on reporting the last directory of the
            // classification pass.
            _currentDir = "";
            _currentFile = "";

            if (_lstAllDirectories_Maj.Count > 0)
            {
                _message = MessageApp.SCAN_UPDATEDB;
                _lstAllDirectories_Maj.Sort();
                _progress_max = _lstAllDirectories_Maj.Count;

                Pos=0;
                while (Pos < _lstAllDirectories_Maj.Count)
                {
                    _progress_current = Pos + 1;
                    _currentDir = _lstAllDirectories_Maj[Pos];
                    
                    OnChangeStatus();
                    
                    // Only the database is touched here: records under this directory get the
                    // run's timestamp without the disk being read.
                    _db_wallpaper.Update_DateUpdate(_currentDir, _updateTime);
                    Pos++;
                }

            }

            if (_lstAllDirectories_Ins.Count > 0)
            {
                _message = MessageApp.SCAN_ADDFILES;
                _lstAllDirectories_Ins.Sort();
                _progress_max = _lstAllDirectories_Ins.Count;
                Pos = 0;
                while (Pos < _lstAllDirectories_Ins.Count)
                {
                    _progress_current = Pos + 1;
                    _currentDir = _lstAllDirectories_Ins[Pos];
                    OnChangeStatus();
                    // Files are filtered by the extensions from FctSettings.getExtTab, and the
                    // paths from all insert directories are gathered into one list before any
                    // database write.
                    _lstFiles.AddRange(Files.ListFiles(_lstAllDirectories_Ins[Pos], FctSettings.getExtTab(), false));
                    Pos++;
                }

                _lstFiles.Sort();

            }

            if (_lstFiles.Count > 0)
            {
                _progress_max = _lstFiles.Count;
                Pos = 0;
                while (Pos < _lstFiles.Count)
                {
                    _progress_current = Pos + 1;
                    OnChangeStatus();

                    _currentFile = Path.GetFileName(_lstFiles[Pos]);
                    _currentDir = Path.GetDirectoryName(_lstFiles[Pos]);

                    // A fresh object per file keeps values from the previous record from carrying
                    // over; Exist chooses between Insert and Update, and both store _updateTime.
                    _db_wallpaper = new DB_WallpaperFile();
                    _db_wallpaper.FullPathFile = _lstFiles[Pos];
                    _db_wallpaper.UpdateDateTime = _updateTime;
                    if (_db_wallpaper.Exist() == false)
                    {
                        _db_wallpaper.Insert();
                    }
                    else
                    {
                        _db_wallpaper.Update();
                    }
                    Pos++;
                }
            }

            // Runs after both the date updates and the file pass, with only UpdateDateTime set, so
            // the call works from the run's single timestamp.
            _db_wallpaper = new DB_WallpaperFile();
            _db_wallpaper.UpdateDateTime = _updateTime;
            _db_wallpaper.DeleteDifferentDateTime();
            // Not reached if an exception or Stop ends the loop earlier.
            isWorking = false;

        }

        /// <summary>
        /// Indique si le répertoire est syncornosé méthode grossière.
        /// </summary>
        private bool isSyncWithDb(string theRep, bool theWithSubDir)
        {
            long _wallpaperDb_nbFiles = 0;  
            long _wallpaperDir_nbFiles = 0;
            long _wallpaperDir_TotalSizeFiles = 0;
            long _wallpaperBd_TotalSizeFiles = 0;
            DB_WallpaperFile _db_wallpaper = new DB_WallpaperFile();

            // Files on disk are counted and sized with the same extension filter used for listing,
            // and the database is queried with the same theWithSubDir flag.
            Files.InfoDirectory(theRep, FctSettings.getExtTab(), theWithSubDir, out _wallpaperDir_nbFiles, out _wallpaperDir_TotalSizeFiles);

            _wallpaperDb_nbFiles = _db_wallpaper.getNumberWallpaper(theRep, theWithSubDir);
            _wallpaperBd_TotalSizeFiles = _db_wallpaper.getSizeWallpaperFiles(theRep, theWithSubDir);

            // Both the count and the total size must match; e.g. 12 files of 30 MB on disk against
            // 12 records of 30 MB counts as in sync, while 11 records does not.
            if (_wallpaperDir_nbFiles == _wallpaperDb_nbFiles && _wallpaperDir_TotalSizeFiles == _wallpaperBd_TotalSizeFiles)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// argument de l'évènement de changement de status.
    /// </summary>
    internal class StatusEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are set only in the constructor and exposed read-only, so each instance is a
        /// fixed snapshot of the scan's status.
        /// </summary>
        private int _pos;
        private int _max;
        private string _message;
        private string _directory;
        private string _file;

        /// <summary>
        /// Position de la progress bar.
        /// </summary>
        public int Position { get { return _pos; } }
        /// <summary>
        /// Position maximal de la progress bar.
        /// </summary>
        public int MaxPostion { get { return _max; } }
        /// <summary>
        /// Message à afficher.
        /// </summary>
        public string Message { get { return _message; } }
        /// <summary>
        /// Nom du répertoire en cours de traitement.
        /// </summary>
        public string Directory { get { return _directory; } }
        /// <summary>
        /// Nom du fichier en cours de traitement.
        /// </summary>
        public string File { get { return _file; } }

        /// <summary>
        /// Constructeur de l'objet.
        /// </summary>
        /// <param name="pos">
        /// Position de la progress bar.
        /// </param>
        /// <param name="max">
        /// Position maximal de la progress bar.
        /// </param>
        /// <param name="message">
        ///Chaine d'information du traitement.
        ///</param>
        /// <param name="dir">
        ///Nom du répertoire en cours de traitement.
        ///</param>
        /// <param name="file">
        ///Nom du fichier en cours de traitement.
        /// </param>
        public StatusEventArgs(int pos, int max, string message, string dir, string file)
        {
            _pos = pos;
            _max = max;
            _message = message;
            _directory = dir;
            _file = file;
        }
    }



}
