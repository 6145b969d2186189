// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.HighLevel.GameEngine2D): a scene of
// nodes that nothing draws; Render prints the frame's textures and texts when they change.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Director
	{
		public static Director Instance { get; private set; }

		public GL GL { get; private set; }
		private Scene scene;

		private int frame;
		private string lastFrame;

		public static void Initialize(int spriteCapacity, int drawHelpersCapacity)
		{
			Instance = new Director { GL = new GL() };
		}

		public static void Terminate()
		{
			Instance = null;
		}

		public void RunWithScene(Scene scene, bool manualLoop)
		{
			this.scene = scene;
		}

		/// <summary>
		/// Empty in this stub, so no actions or scheduled updates run, unlike GameEngine2D, where
		/// Update advances them.
		/// </summary>
		public void Update()
		{
		}

		/// <summary>
		/// Prints "frame N:" with each sprite's texture file name and each label's quoted text, in
		/// the order they were added, when that differs from the frame before.
		/// </summary>
		public void Render()
		{
			frame++;
			var parts = new List<string>();
			foreach (Node n in scene.Children)
			{
				// Only direct sprite and label children are listed, so the tiles of a
				// RawSpriteTileList never appear in a frame.
				if (n is SpriteUV sprite)
					parts.Add(sprite.TextureInfo.Texture.Name);
				else if (n is Label label)
					parts.Add("\"" + label.Text + "\"");
			}
			string content = string.Join(" ", parts);
			if (content != lastFrame)
				Console.WriteLine(("frame " + frame + ": " + content).TrimEnd());
			lastFrame = content;
		}

		public void PostSwap()
		{
		}
	}

	public class Node
	{
		public Vector2 Position;
	}

	public class Camera
	{
		public void SetViewFromViewport()
		{
		}
	}

	public class Scene : Node
	{
		public Camera Camera { get; } = new Camera();
		public Vector2 Scale;
		internal readonly List<Node> Children = new List<Node>();

		public void AddChild(Node child)
		{
			Children.Add(child);
		}

		/// <summary>
		/// The order is ignored and children keep insertion order, unlike GameEngine2D, which draws
		/// by order.
		/// </summary>
		public void AddChild(Node child, int order)
		{
			Children.Add(child);
		}

		public void RemoveAllChildren(bool cleanup)
		{
			Children.Clear();
		}
	}

	public class TextureInfo
	{
		public Texture2D Texture { get; private set; }
		public Vector2i NumTiles { get; private set; }

		public TextureInfo(Texture2D texture, Vector2i numTiles)
		{
			Texture = texture;
			NumTiles = numTiles;
		}
	}

	public class SpriteUV : Node
	{
		public TextureInfo TextureInfo;
		public TRS Quad;
	}

	public class FontMap
	{
		public Texture2D Texture { get; private set; }
		public int CharPixelHeight { get; private set; }

		public FontMap(Font font, string charset, int height)
		{
			Texture = new Texture2D();
			CharPixelHeight = height;
		}
	}

	public class Label : Node
	{
		public string Text;
		public FontMap FontMap;
		public Vector4 Color;

		public Label(string text, FontMap fontMap)
		{
			Text = text;
			FontMap = fontMap;
		}
	}

	public class RawSpriteTileList : Node
	{
		public TextureInfo TextureInfo;
		public readonly List<RawSpriteTile> Sprites = new List<RawSpriteTile>();

		public RawSpriteTileList(TextureInfo textureInfo)
		{
			TextureInfo = textureInfo;
		}
	}
}
