using System;
using System.Collections.Generic;
using System.Xml;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TiledMax
{
    /// <summary>
    /// A Tiled map read from a TMX file: its size in tiles and its CSV layers in file order. Layer 0
    /// is the floor, layer 1 the items and markers, layer 2 the walls.
    /// </summary>
    public class Map
    {
        /// <summary>
        /// Gets or sets the number of tile columns.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the number of tile rows.
        /// </summary>
        public int Height { get; set; }

        private List<Layer> layers = new List<Layer>();

        /// <summary>
        /// Reads the map element's size and each layer's CSV data, row by row.
        /// </summary>
        public static Map Open(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNode root = doc.DocumentElement;

            Map map = new Map();
            map.Width = root.ReadInt("width");
            map.Height = root.ReadInt("height");

            foreach (XmlNode node in root.SelectNodes("layer"))
            {
                Layer layer = new Layer(node.ReadInt("width", map.Width), node.ReadInt("height", map.Height));
                layer.Name = node.ReadTag("name");
                string[] gids = node.SelectSingleNode("data").InnerText.Split(new char[] { ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < layer.Width * layer.Height; i++)
                    layer.Data[i / layer.Width, i % layer.Width] = Int32.Parse(gids[i]);
                map.layers.Add(layer);
            }
            return map;
        }

        /// <summary>
        /// The gid at a tile, or 0 outside the map.
        /// </summary>
        public int getTileId(int x, int y, int layer)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
                return 0;
            return layers[layer].Data[y, x];
        }

        public void setTileId(int x, int y, int layer, int id)
        {
            layers[layer].Data[y, x] = id;
        }

        /// <summary>
        /// Opens or closes every trap of the layer (100 and the deadly 116 swap) and returns how many
        /// hearts are left on it.
        /// </summary>
        public int updateGrid(int layer)
        {
            int hearts = 0;
            int[,] data = layers[layer].Data;
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    if (data[y, x] == SuperBrainEat3.C.TRAP)
                        data[y, x] = SuperBrainEat3.C.TRAP2;
                    else if (data[y, x] == SuperBrainEat3.C.TRAP2)
                        data[y, x] = SuperBrainEat3.C.TRAP;
                    else if (data[y, x] == SuperBrainEat3.C.HEART)
                        hearts++;
                }
            }
            return hearts;
        }

        /// <summary>
        /// Adds each non-zero tile of the layer in the window x0..x1, y0..y1 (ends excluded) that lies
        /// inside the map as a 64-pixel sprite, its y flipped on the 384-pixel-high screen and its cell
        /// taken from the 16 by 16 sheet.
        /// </summary>
        public void rawdraw(int xoffset, int yoffset, int layer, RawSpriteTileList list, int x0, int y0, int x1, int y1)
        {
            for (int y = Math.Max(y0, 0); y < Math.Min(y1, Height); y++)
            {
                for (int x = Math.Max(x0, 0); x < Math.Min(x1, Width); x++)
                {
                    int gid = layers[layer].Data[y, x];
                    if (gid == 0)
                        continue;
                    int px = x * 64 + xoffset;
                    int py = y * 64 + yoffset;
                    list.Sprites.Add(new RawSpriteTile(new TRS(new Bounds2(new Vector2(px, 384 - py - 64), new Vector2(px + 64, 384 - py))), new Vector2i((gid - 1) % 16, 15 - (gid - 1) / 16), false, false));
                }
            }
        }
    }
}
