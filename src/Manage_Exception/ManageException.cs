/*
 * Reports exceptions to the user and to disk through one shared instance. Each public
 * ShowException overload forwards to a private ShowExceptionDebug method. That method may show a
 * stop-icon message box, then calls LogException. Logging runs only when the LogException
 * application setting is on. It appends a formatted report to a text file named after the current
 * timestamp, in a log folder under the startup directory. The single-argument overload logs
 * without showing anything.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NorteNor.Properties;

namespace Manage_Exception
{
  internal class ManageException
  {
    #region "CONSTRUCTOR"
    public ManageException()
    { }
    /// <summary>
    /// Created when the class is first used; Instance always returns this same object, though the
    /// public constructor still allows other instances.
    /// </summary>
    private static ManageException _theUniqueInstance = new ManageException();
    #endregion "CONSTRUCTOR"
    #region "Properties"
    public static ManageException Instance
    {
      get { return _theUniqueInstance; }
    }
    #endregion "Properties"
    #region "Methods"
    public void ShowException(string theMessage, System.Exception theException)
    {
      ShowExceptionDebug(theMessage, theException);
    }
    /// <summary>
    /// Logs without any message box, because it forwards show as false.
    /// </summary>
    public void ShowException( System.Exception theException)
    {
      ShowExceptionDebug(theException);
    }
    public void ShowException(System.Exception theException, bool show)
    {
      ShowExceptionDebug(theException, show);
    }
    #endregion "Methods"
    #region "Mehode Private"
    /// <summary>
    /// Shows the caller's text, a blank line and the exception message, then logs; the exception
    /// must be non-null, since its Message is read first.
    /// </summary>
    private void ShowExceptionDebug(string theMessage, System.Exception theException)
    {
      MessageBox.Show(theMessage + "\n\n" + theException.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      LogException(theException);
    }
    private void ShowExceptionRelease(string theMessage, System.Exception theException)
    {
      MessageBox.Show(theMessage + "\n\n" + theException.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      LogException(theException);
    }
    private void ShowExceptionDebug( System.Exception theException)
    {
      ShowExceptionDebug(theException, false);
    }
    /// <summary>
    /// The show flag decides only whether the dialog appears; LogException is called in both cases.
    /// </summary>
    private void ShowExceptionDebug(System.Exception theException, bool show)
    {
      if (show)
      {
        MessageBox.Show(theException.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      LogException(theException);
    }
    private void ShowExceptionRelease(System.Exception theException)
    {
      ShowExceptionRelease(theException, false);
    }
    private void ShowExceptionRelease(System.Exception theException, bool show)
    {
      if (show)
      {
        MessageBox.Show(theException.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      LogException(theException);
    }
    #endregion "Methode Private"
    #region "LOG"
    /// <summary>
    /// Ecrit un log lors d'une exception et sauvegarde les informations dans le fichier log.
    /// </summary>
    /// <param name="ex">Exception</param>
    private void LogException(Exception ex)
    {
      if (ex == null)
        return;
      // When the LogException setting is off, no folder or file is created.
      if (!Settings.Default.LogException)
        return;
      string separateur = " ----------------------------------------------------------------------------------------------------";
      string dir = Path.Combine(Application.StartupPath, "log");
      string fileName;
      // One file per second; errors logged within the same second are appended to it.
      fileName = DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
      fileName = Path.Combine(dir, fileName);
      if (!Directory.Exists(dir))
      {
        Directory.CreateDirectory(dir);
      }
      // Append mode keeps earlier reports in the same file; with AutoFlush off, output is buffered
      // until the Flush before Close.
      StreamWriter sw = new StreamWriter(fileName, true);
      sw.AutoFlush = false;

      sw.WriteLine(DateTime.Now.ToString());
      sw.WriteLine(" " + Application.ProductName);
      sw.WriteLine(" " + Application.ProductVersion);
      sw.WriteLine("");
      sw.WriteLine("");
      // ToString already includes the type, message and stack trace; the labelled sections below
      // repeat those parts separately.
      sw.WriteLine(ex.ToString());
      sw.WriteLine("");
      sw.WriteLine("MESSAGE" + separateur);
      sw.WriteLine(ex.Message);
      sw.WriteLine("HELPLINK" + separateur);
      sw.WriteLine(ex.HelpLink);
      sw.WriteLine("");
      sw.WriteLine("SOURCE" + separateur);
      sw.WriteLine(ex.Source);
      sw.WriteLine("");
      sw.WriteLine("STACKTRACE" + separateur);
      sw.WriteLine(ex.StackTrace);
      sw.WriteLine("");
      sw.WriteLine("TARGETSITE" + separateur);
      sw.WriteLine(ex.TargetSite);
      sw.WriteLine("");

      if (ex.InnerException != null)
      {
        sw.WriteLine("INNEREXCEPTION" + separateur);
        sw.WriteLine(ex.InnerException.ToString());
        sw.WriteLine("");

      }

      sw.WriteLine("DATA" + separateur);
      // Each Data entry becomes one key : value line; with no entries, only the DATA header is
      // written.
      foreach (System.Collections.DictionaryEntry entry in ex.Data)
        sw.WriteLine(entry.Key + " : " + entry.Value);
      sw.Flush();
      sw.Close();
    }
    #endregion "LOG"
  }
}
