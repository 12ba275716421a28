using System;

namespace NorteNor.Events
{
    /// <summary>
    /// Manages the NorteNor changement event
    /// </summary>
    public class CurrentDesktopChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Change for wallpaper
        /// </summary>
        private bool _wallpaperChange;
        /// <summary>
        /// Change for resolution
        /// </summary>
        private bool _resolutionChange;

        /// <summary>
        /// Change for wallpaper
        /// </summary>
        public bool WallpaperChange
        {
            get
            {
                return this._wallpaperChange;
            }
        }

        /// <summary>
        /// Change for resolution
        /// </summary>
        public bool ResolutionChange
        {
            get
            {
                return this._resolutionChange;
            }
        }

        /// <summary>
        /// Manages the NorteNor changement event
        /// </summary>
        public CurrentDesktopChangeEventArgs() : base()
        { }

        /// <summary>
        /// Manages the NorteNor changement event
        /// </summary>
        /// <param name="wall">Change for wallpaper</param>
        /// <param name="res">Change for resolution</param>
        public CurrentDesktopChangeEventArgs(bool wall, bool res) : base()
        {
            // Both flags may be true together. They have no setters, so they are fixed at
            // construction; the parameterless constructor leaves both false.
            this._wallpaperChange = wall;
            this._resolutionChange = res;
        }
    }
}
