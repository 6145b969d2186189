using System;

namespace TiledMax
{
    /// <summary>
    /// Records information related to the loading of a Tiled map.
    /// </summary>
    public class LoadingLog
    {
        /// <summary>
        /// Gets or sets whether the loading of a map was successful.
        /// </summary>
        public bool Successful { get; set; }

        /// <summary>
        /// Gets or sets an exception pertaining to the loading of a map.
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingLog"/> class.
        /// </summary>
        /// <param name="successful">Indicates whether the loading of a map was successful.</param>
        /// <param name="ex">The exception raised while loading, if any.</param>
        public LoadingLog(bool successful, Exception ex)
        {
            // When loading fails, Error can carry the exception that was raised; the constructor
            // stores whatever it is given and does not check it against Successful.
            this.Successful = successful;
            this.Error = ex;
        }
    }
}
