// Stand-in for the MPMP video player plug-in: decodes and draws nothing, reads the clip's duration
// from the .mp4's mvhd box and moves the play position on with the engine's time.
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace monoflow
{
	public class MPMP : MonoBehaviour
	{
		public bool looping, autoPlay;
		public float volume = 1, rate = 1;
		string path;
		bool loading, playing, seeking;
		double duration, position;
		Texture2D videoTexture;

		public void Load(string path)
		{
			this.path = path;
			loading = true;
			playing = false;
			videoTexture = null;
		}

		public virtual void Update()
		{
			if (loading)
			{
				loading = false;
				byte[] file = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
				duration = Duration(file, 0, file.Length);
				if (duration <= 0)
				{
					Debug.Log("MPMP: cannot load " + path);
					return;
				}
				videoTexture = new Texture2D(1, 1);
				playing = autoPlay;
			}
			else if (playing && !seeking)
			{
				position += Time.deltaTime * rate;
				if (position >= duration)
				{
					position = looping ? position - duration : duration;
					playing = looping;
				}
			}
		}

		// Walks the boxes from at to end, into moov, and reads timescale and duration from mvhd.
		static double Duration(byte[] d, int at, int end)
		{
			while (at + 8 <= end)
			{
				long size = Number(d, at, 4);
				string type = Encoding.ASCII.GetString(d, at + 4, 4);
				if (type == "moov") return Duration(d, at + 8, (int)Math.Min(end, at + size));
				if (type == "mvhd")
				{
					bool v1 = d[at + 8] == 1;
					return Number(d, at + (v1 ? 32 : 24), v1 ? 8 : 4) / (double)Number(d, at + (v1 ? 28 : 20), 4);
				}
				if (size < 8) break;
				at += (int)size;
			}
			return 0;
		}

		static long Number(byte[] d, int at, int count)
		{
			long n = 0;
			for (int i = 0; i < count; i++) n = (n << 8) | d[at + i];
			return n;
		}

		public bool IsLoading() => loading;
		public bool IsPlaying() => playing;
		public bool IsSeeking() => seeking;
		public void SetSeeking(bool value) => seeking = value;
		public void SeekTo(float value, bool normalized = false) => position = normalized ? value * duration : value;
		public float GetSeek(bool normalized) => (float)(normalized ? (duration > 0 ? position / duration : 0) : position);
		public double GetDuration() => duration;
		public Texture GetVideoTexture() => videoTexture;
		public void Pause() => playing = false;
	}
}
