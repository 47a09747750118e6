// Stand-in for the Unity engine: audio sources and clips as data (no sound output), and WWW.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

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

	// Fetches its URL through the machine's proxy setting (http_proxy); the clip is ready once the
	// whole body has arrived with a success status, and never after a failed fetch.
	public class WWW : IDisposable {
		static HttpClient client = new HttpClient ();
		public readonly string url;
		AudioClip clip = new AudioClip { ready = false };
		CancellationTokenSource cancel = new CancellationTokenSource ();

		public WWW (string url) {
			this.url = url;
			client.GetAsync (url, cancel.Token).ContinueWith (t => clip.ready = t.Status == TaskStatus.RanToCompletion && t.Result.IsSuccessStatusCode);
		}

		public AudioClip GetAudioClip (bool threeD, bool stream) {
			return clip;
		}

		public void Dispose () {
			cancel.Cancel ();
		}
	}
}
