namespace TiledMax
{
    /// <summary>
    /// Represents a tile map layer.
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// Get or sets the identifier.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the offset for this layer.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Gets or sets the offset for this layer.
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Gets or sets the number of tile columns.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the number of tile rows.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Gets or sets the opacity (0..1) of the layer.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// Gets or sets an indication that the layer is visible or not.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the collection of properties are valid for the layer.
        /// </summary>
        public Properties Properties { get; set; }

        /// <summary>
        /// Gets or sets a reference to 2D array containing graphical data.
        /// </summary>
        public int[,] Data { get; set; }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="Layer"/> class.
        /// </summary>
        /// <param name="width">The number of tile columns.</param>
        /// <param name="height">The number of tile rows.</param>
        public Layer(int width, int height)
        {
            // Properties starts empty rather than null, so callers can add to it without a null
            // check.
            this.Properties = new Properties();

            this.Width  = width;
            this.Height = height;
            // Data is indexed row first, as [y, x], and is sized to Height by Width so it covers
            // every tile of the layer.
            this.Data   = new int[this.Height, this.Width];
        }
    }
}
