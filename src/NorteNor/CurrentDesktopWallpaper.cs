using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using NorteNor.Common;
using NorteNor.Events;
using NorteNor.DB;

namespace NorteNor
{
  /// <summary>
  /// Permet de gerer le fond d'écran courant du poste
  /// </summary>
  public class CurrentDesktopWallpaper
  {
    /// <summary>
    /// Instance de la classe
    /// </summary>
    private static CurrentDesktopWallpaper _instance = new CurrentDesktopWallpaper();
    /// <summary>
    /// Gestionnaire d'event du changment du fond d'ecran
    /// </summary>
    private EventHandler<CurrentDesktopChangeEventArgs> _currentDesktopChange = null;
    /// <summary>
    /// Event handler pour la gestion d'events venant de cette classe
    /// </summary>
    public event EventHandler<CurrentDesktopChangeEventArgs> CurrentDesktopChange
    {
      // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls cannot lose
      // a handler.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _currentDesktopChange += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _currentDesktopChange -= value; }
    }
    /// <summary>
    /// Résolution de l'ecran dans une structure Size
    /// </summary>
    private Size _screenResolution = new Size();
    /// <summary>
    /// Informations sur le fond d'ecran courant
    /// </summary>
    private DB_WallpaperFile _currentDBWallpaper = null;
    /// <summary>
    /// Chemin du fond d'ecran courant
    /// </summary>
    private string _currentWallpaper = "";
    #region "Properties"
    /// <summary>
    /// Retourne l'instance de la classe CurrentWallpaper
    /// </summary>
    public static CurrentDesktopWallpaper Instance
    {
      get { return _instance; }
    }
    /// <summary>
    /// Retourne la resolution d'ecran
    /// </summary>
    public Size ScreenResolution
    {
      get { return _screenResolution; }
      private set { _screenResolution = value; }
    }
    /// <summary>
    /// Position du fond d'ecran courant
    /// </summary>
    public WinAPI.WallpaperPosition WallpaperPosition
    {
      get
      {
        // The position is read lazily on first access, so the getter never returns an empty
        // nullable.
        if (!_wallpaperPosition.HasValue)
        {
          UpdateWallpaperPosition();
        }
        return _wallpaperPosition.Value;
      }
      private set
      {
        if (_wallpaperPosition != value)
        {
          _wallpaperPosition = value;
        }
      }
    }
    /// <summary>
    /// Retourne le fond d'ecran courant
    /// </summary>
    public string CurrentWallpaper
    {
      get { return _currentWallpaper; }
    }
    /// <summary>
    /// Verifie le fond d'ecran courant
    /// </summary>
    /// <returns>True Le fond d'ecran a changé</returns>
    private bool CheckCurrentWallpaper()
    {
      // Returns true only when the path differs from the cached one, which makes the first call
      // after startup report a change.
      string _temp = WinAPI.DesktopWallpaper;
      if (!_temp.Equals(_currentWallpaper))
      {
        _currentWallpaper = WinAPI.DesktopWallpaper;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Nom du ficher temporaire pour le fond d'ecran généré.
    /// </summary>
    private static string _tempWallpaperFile = Path.Combine(Application.StartupPath, "wallpaper.bmp");
    /// <summary>
    /// Retourne le nom de fichier temporaire du fond d'ecran généré.
    /// </summary>
    public static string WallpaperFile
    {
      get { return _tempWallpaperFile; }
    }
    /// <summary>
    /// Nom du ficher temporaire pour le fond d'ecran généré redimentionné
    /// </summary>
    private static string _tempWallpaperFileResize = Path.Combine(Application.StartupPath, "wallpaper_resize.bmp");
    /// <summary>
    /// Retourne le nom de fichier temporaire du fond d'ecran généré redimentionné.
    /// </summary>
    public static string WallpaperFileResize
    {
      get { return _tempWallpaperFileResize; }
    }
    /// <summary>
    /// Informations sur le fond d'ecran courant
    /// </summary>
    public DB_WallpaperFile CurrentDBWallpaper
    {
      get { return _currentDBWallpaper; }
      set
      {
        _currentDBWallpaper = value;
        // Resyncs the cached path so the next non-forced update does not see a change and reload
        // over the assigned record.
        _currentWallpaper = WinAPI.DesktopWallpaper;
        OnWallpaperChange();
      }
    }
    public bool isWallpaperFromDB
    {
      get
      {
        // An empty cache would fail both comparisons, so the path is read once before testing it.
        if (string.IsNullOrEmpty(_currentWallpaper))
        {
          CheckCurrentWallpaper();
        }

        // A path equal to either generated bitmap means the image came from the database, not from
        // a user file.
        if (_currentWallpaper.Equals(_tempWallpaperFile) || _currentWallpaper.Equals(_tempWallpaperFileResize))
          return true;

        return false;
      }
    }
    #endregion "Properties"
    #region "Methods"
    /// <summary>
    /// Force la recuperation des informations
    /// </summary>
    public void UpdateDesktopInformations()
    {
      UpdateDesktopInformations(false);
    }
    /// <summary>
    /// Recupere l'ensemble des informations sur le fond d'ecran courant
    /// </summary>
    public void UpdateDesktopInformations(bool forceReload)
    {
      // A forced reload always rebuilds the record, even when the wallpaper path is unchanged.
      bool checkDBWallpaper = true;
      if (!forceReload)
      {
        checkDBWallpaper = CheckCurrentWallpaper();
      }
      // Resolution and position are refreshed on every call, and a resolution change raises its
      // own event before the wallpaper event.
      UpdateScreenResolution();
      UpdateWallpaperPosition();
      if (checkDBWallpaper || _currentDBWallpaper == null)
      {
        bool _continue = false;

        _currentDBWallpaper = new DB_WallpaperFile();
        // For a generated bitmap the real source file is looked up from the database, and the
        // current path is used only if that lookup fails.
        if (isWallpaperFromDB && !_currentDBWallpaper.FileExist)
        {
          _continue = !_currentDBWallpaper.getLastUsedFile();
        }
        else
        {
          _continue = true;
        }

          if (_continue)
          {
            _currentDBWallpaper.FullPathFile = _currentWallpaper;
            if (!_currentDBWallpaper.FillImageInformation())
            {
              // A null record makes later calls rebuild it, and OpenFile and OpenDirectory fall
              // back to the raw wallpaper path.
              _currentDBWallpaper = null;
            }
          }
          
        OnWallpaperChange();
      }
      Console.WriteLine("Desktop Info :");
      Console.WriteLine(DateTime.Now);
      Console.WriteLine(" " + _currentWallpaper);
      if (_currentDBWallpaper != null)
      {
        Console.WriteLine(" " + _currentDBWallpaper.FullPathFile);
      }
    }
    /// <summary>
    /// Force la recuperation de la resolution de l'ecran
    /// </summary>
    private void UpdateScreenResolution()
    {
      int tempX = 0;
      int tempY = 0;
      GetEcranSize(out tempX, out tempY);

      if (_screenResolution.Width != tempX || _screenResolution.Height != tempY)
      {
        _screenResolution.Width = tempX;
        _screenResolution.Height = tempY;
        OnResolutionChange();
      }
    }
    private WinAPI.WallpaperPosition? _wallpaperPosition = null;
    private void UpdateWallpaperPosition()
    {
      _wallpaperPosition = WinAPI.DesktopWallpaperPosition;
    }
    /// <summary>
    /// Retourne la resolution de l'ecran courant
    /// </summary>
    /// <param name="Width">Valeur courante de la largeur</param>
    /// <param name="Height">Valeur courante de la hauteur</param>
    /// <returns>Valeur de retour</returns>
    public static bool GetEcranSize(out int Width, out int Height)
    {
      Width = 0;
      Height = 0;
      try
      {
        Width = Screen.PrimaryScreen.Bounds.Width;
        Height = Screen.PrimaryScreen.Bounds.Height;
        return true;
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// Retourne le ratio de l'ecran courant
    /// </summary>
    /// <returns>Valeur du ratio de l'ecran</returns>
    public static double GetEcranSizeRatio()
    {
      int tempX = 0;
      int tempY = 0;
      if (!GetEcranSize(out tempX, out tempY))
      {
        // Zero signals failure, so callers must test for it before dividing by the ratio.
        return 0d;
      }
      // Width over height, for example 1920 / 1080 gives about 1.78.
      return ((double)tempX / tempY);
    }
    public void OpenFile()
    {
      if (_currentDBWallpaper != null && !_currentDBWallpaper.FullPathFile.Equals(""))
      {
        FilesFunction.Common.Files.Launch(_currentDBWallpaper.FullPathFile);
      }
      else
      {
        FilesFunction.Common.Files.Launch(CurrentWallpaper);
      }
    }
    public void OpenDirectory()
    {
      string _tempDirectory = "";
      if (_currentDBWallpaper != null && !_currentDBWallpaper.FullPathFile.Equals(""))
      {
        _tempDirectory = Directory.GetParent(_currentDBWallpaper.FullPathFile).FullName;
      }
      else if (!string.IsNullOrEmpty(CurrentWallpaper))
      {
        _tempDirectory = Directory.GetParent(CurrentWallpaper).FullName;
      }

        if (!string.IsNullOrEmpty(_tempDirectory))
        {
          FilesFunction.Common.Files.Launch(_tempDirectory);
        }
      
    }
    #endregion "Methods"
    #region "OTHER"
    /// <summary>
    /// Subscribers are called synchronously on the calling thread, and the first flag marks a
    /// wallpaper change.
    /// </summary>
    protected void OnWallpaperChange()
    {
      if (_currentDesktopChange != null)
      {
        _currentDesktopChange(this, new CurrentDesktopChangeEventArgs(true,false));
      }
    }
    protected void OnResolutionChange()
    {
      if (_currentDesktopChange != null)
      {
        _currentDesktopChange(this, new CurrentDesktopChangeEventArgs(false,true));
      }
    }
    #endregion "OTHER"
  }
}
