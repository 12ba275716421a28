using Manage_Exception;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

namespace NorteNor.DB
{
    /// <summary>
    /// Base for table classes: every instance shares one command created on the single database
    /// connection, so parameters and text persist between calls.
    /// </summary>
    public class DBCommunication
    {
        private SQLiteCommand _command;

        protected DBCommunication()
        {
            // Protected so only table classes create it; the connection must already exist when a
            // table object is built.
            this._command = DBDatabase.Instance.Connection.CreateCommand();
        }

        public void ClearParameters()
        {
            this._command.Parameters.Clear();
        }

        public void AddParameter(SQLiteParameter parameter)
        {
            this._command.Parameters.Add(parameter);
        }

        public int ExecuteNonQuery(List<string> requests)
        {
            int retVal;
            try
            {
                // Requests are concatenated with no separator, so each must end with its own
                // semicolon.
                this._command.CommandText = "";

                foreach (string request in requests)
                {
                    this._command.CommandText += request;
                }

                retVal = this._command.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // Failures are reported through the exception manager and turned into -1, so
                // callers see -1 rather than an exception.
                Manage_Exception.ManageException.Instance.ShowException(exc);
                retVal = -1;
            }

            return retVal;
        }

        public int ExecuteNonQuery(string request)
        {
            try
            {
                this._command.CommandText = request;
                return this._command.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                Manage_Exception.ManageException.Instance.ShowException(exc);
                return -1;
            }
        }

        public SQLiteDataReader ExecuteReader(string request)
        {
            try
            {
                this._command.CommandText = request;
                return this._command.ExecuteReader();
            }
            catch (Exception exc)
            {
                Manage_Exception.ManageException.Instance.ShowException(exc);
                // Callers receive null on failure and must check it before reading.
                return null;
            }

        }


    }

}
