using System;
using System.IO;
using System.Data;
using System.Data.SQLite;




namespace NorteNor.DB
{
  public class DBDatabase
  {
    #region "CONSTRUCTOR"
    public DBDatabase()
    { }
    private static DBDatabase _instance = new DBDatabase();
    #endregion
    #region "Properties"
    public static DBDatabase Instance
    {
      get { return _instance; }
    }
    private SQLiteConnection _connection;
    public SQLiteConnection Connection
    {
      get { return _connection; }
    }
    private string _databaseFileName;
    public string DatabaseFileName
    {
      get { return _databaseFileName; }
      set
      {
        _databaseFileName = value;
        string _databaseConnectionString = "Data Source=";
        _databaseConnectionString += _databaseFileName;
        _databaseConnectionString += ";Version=3";
        // Each assignment replaces the connection object without closing the previous one, so set
        // the file name before Open.
        _connection = new SQLiteConnection(_databaseConnectionString);
      }
    }
    #endregion "Properties"
    #region "Methods"
    /// <summary>
    /// Créer le fichier de la base de donnée s'il n'existe pas encore
    /// </summary>
    /// <param name="isCreated">True - Base de donnée nouvelement créée</param>
    public bool CreateDatabaseFile(out bool isCreated)
    {
      isCreated = false;
      // isCreated tells the caller that tables must still be created in the new empty file.
      if (!File.Exists(DatabaseFileName))
      {
        isCreated = true;
        SQLiteConnection.CreateFile(DatabaseFileName);
      }

      return File.Exists(DatabaseFileName);
    }
    /// <summary>
    /// Ouvre la connection a la base de donnée
    /// </summary>
    public bool Open()
    {
      if (_connection != null)
      {
        _connection.Open();
      }
      // Dereferences the connection even when it is null, so DatabaseFileName must be set first.
      if (_connection.State == ConnectionState.Open)
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Ferme la connection a la base de donnée
    /// </summary>
    public bool Close()
    {
      if (_connection != null)
      {
        _connection.Close();
      }
      if (_connection.State == ConnectionState.Closed)
      {
        return true;
      }
      return false;
    }
    #endregion "Methods"
  }
}
