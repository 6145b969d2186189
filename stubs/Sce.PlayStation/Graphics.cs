// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Graphics): textures read their PNG
// file for its size; the context has the device's 960 by 544 screen and draws nothing.
using System.Buffers.Binary;
using System.IO;

namespace Sce.PlayStation.Core.Graphics
{
	public enum TextureFilterMode
	{
		Disabled,
	}

	public class Texture2D
	{
		public string Name { get; private set; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public TextureFilterMode Filter { get; private set; }

		public Texture2D(string path, bool mipmap)
		{
			// A PNG's IHDR chunk holds the width and height, big-endian, at bytes 16 and 20.
			byte[] png = File.ReadAllBytes(path);
			Name = Path.GetFileName(path);
			Width = BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(png, 16, 4));
			Height = BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(png, 20, 4));
		}

		internal Texture2D()
		{
		}

		public void SetFilter(TextureFilterMode mode)
		{
			Filter = mode;
		}
	}

	public struct ScreenRect
	{
		public int Width;
		public int Height;
	}

	public class GraphicsContext
	{
		public Vector4 ClearColor { get; private set; }

		public void SetClearColor(Vector4 color)
		{
			ClearColor = color;
		}

		public ScreenRect GetViewport()
		{
			return new ScreenRect { Width = 960, Height = 544 };
		}

		public void SwapBuffers()
		{
		}
	}
}
