using System;
using System.Threading;

namespace NorteNor
{

    /// <summary>
    /// Single instance application guard
    /// </summary>
    /// <remarks>
    /// This implementation accepts an instance name as a constructor parameter, which allows this
    /// class to be re-used without modification.
    /// </remarks>
    internal class SingleInstanceApp : IDisposable
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleInstanceApp"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public SingleInstanceApp(string name)
        {
            // Created without ownership; every process using the same name shares this mutex, and
            // IsRunning decides who holds it.
            _siMutex = new Mutex(false, name);
            _siMutexOwned = false;
        }

        #endregion

        #region Method(s)

        /// <summary>
        /// Reports whether another instance is running
        /// </summary>
        /// <returns>Running the application instance</returns>
        public bool IsRunning()
        {
            // Returns at once; true means this thread now holds the mutex until Dispose, which
            // must run on the same thread.
            _siMutexOwned = _siMutex.WaitOne(0, true);

            return !_siMutexOwned;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the mutex if it is owned
        /// </summary>
        public void Dispose()
        {
            // ReleaseMutex throws for a non-owner, so only a successful IsRunning leads to a
            // release.
            if (_siMutexOwned)
            {
                _siMutex.ReleaseMutex();
            }
            _siMutex.Close();
        }

        #endregion

        #endregion

        #region Field(s)

        private Mutex _siMutex;
        private bool _siMutexOwned;

        #endregion
    }
}
