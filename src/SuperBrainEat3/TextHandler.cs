/*
 * Builds a bitmap font map once and places text labels into a scene at top-down screen
 * coordinates. The font and map are static, so every instance shares the map built by the latest
 * constructor.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace SuperBrainEat3
{
	public class TextHandler
	{
		public int height = 32;
		private static FontMap fm;
		private static Font f;
		
		public TextHandler()
		{
			f = new Font("/Application/resources/pixel.ttf", height, FontStyle.Regular);
			
			// Only these characters get glyphs in the map.
			fm = new FontMap(f, "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz:[].,!?'- ", height);

			// Filtering is off so the pixel font is sampled without smoothing.
			fm.Texture.SetFilter (TextureFilterMode.Disabled);
	
			f = new Font("/Application/resources/pixel.ttf", height, FontStyle.Regular);
		}
	
		public void drawStringTopLeft(string s, int x, int y, Vector4 col, Scene scene)
		{
			Label l = new Label (s, fm);
			// Flips a top-down y: y 0 puts the label's bottom at offscreenHeight minus 32.
			l.Position = new Vector2(x, AppMain.offscreenHeight - y - height);
			l.Color = col;
			scene.AddChild (l, 2);
		}
		
		public void drawCenter(string s, int x, int y, Vector4 col, Scene scene)
		{
			Label l = new Label (s, fm);
			// Shifts left by half the measured width so x marks the text's centre.
			l.Position = new Vector2(x-f.GetTextWidth(s)/2, AppMain.offscreenHeight-(y - fm.CharPixelHeight) - height);
			l.Color = col;
			scene.AddChild (l, 2);
		}
	}
}
