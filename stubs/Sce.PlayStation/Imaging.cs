// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Imaging): a font reads its file and
// measures text as its length times half the font size.
using System.IO;

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontStyle
	{
		Regular,
	}

	public class Font
	{
		public int Size { get; private set; }

		public Font(string path, int size, FontStyle style)
		{
			File.ReadAllBytes(path);
			Size = size;
		}

		public int GetTextWidth(string text)
		{
			return text.Length * Size / 2;
		}
	}
}
