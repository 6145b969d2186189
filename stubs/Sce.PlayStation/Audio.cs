// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Audio): sounds and music read their
// file, then print what would play instead of playing it.
using System;
using System.IO;

namespace Sce.PlayStation.Core.Audio
{
	public class Sound
	{
		private readonly string name;

		public Sound(string path)
		{
			File.ReadAllBytes(path);
			name = Path.GetFileName(path);
		}

		public SoundPlayer CreatePlayer()
		{
			return new SoundPlayer(name);
		}
	}

	public class SoundPlayer
	{
		private readonly string name;
		public float Volume;

		internal SoundPlayer(string name)
		{
			this.name = name;
		}

		public void Play()
		{
			Console.WriteLine("sound " + name);
		}
	}

	public enum BgmStatus
	{
		Stopped,
		Playing,
	}

	public class Bgm
	{
		private readonly string name;

		public Bgm(string path)
		{
			File.ReadAllBytes(path);
			name = Path.GetFileName(path);
		}

		public BgmPlayer CreatePlayer()
		{
			return new BgmPlayer(name);
		}
	}

	public class BgmPlayer
	{
		private readonly string name;
		/// <summary>
		/// Volume and Loop are only stored and nothing printed reflects them, whereas the SDK's
		/// player applies them to playback.
		/// </summary>
		public float Volume;
		public bool Loop;
		public BgmStatus Status { get; private set; }

		internal BgmPlayer(string name)
		{
			this.name = name;
		}

		public void Play()
		{
			Status = BgmStatus.Playing;
			Console.WriteLine("music " + name + " playing");
		}

		public void Stop()
		{
			Status = BgmStatus.Stopped;
			Console.WriteLine("music " + name + " stopped");
		}
	}
}
