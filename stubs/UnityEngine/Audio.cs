// Stand-in for the Unity engine: audio sources and clips as data (no sound output), and WWW.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		internal volatile bool ready = true;
		public bool isReadyToPlay { get { return ready; } }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class WWW : IDisposable {
		public readonly string url;
		AudioClip clip = new AudioClip { ready = false };

		public WWW (string url) {
			this.url = url;
		}

		public AudioClip GetAudioClip (bool threeD, bool stream) {
			return clip;
		}

		public void Dispose () {
		}
	}
}
