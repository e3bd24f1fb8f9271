// Stand-in for the Unity engine: AudioSource and Animator. Nothing is heard: each sound played is
// written out with its clip's name, and an Animator only keeps the state it was told to play.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (isPlaying)
				Host.Write("sound: " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Host.Write("sound: " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}
	}
}
