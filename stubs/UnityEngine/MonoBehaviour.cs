// Stand-in for the Unity engine: MonoBehaviour, coroutines and Invoke. The lifecycle methods
// (Awake, OnEnable, Start, Update, OnDisable) are found by name and called by Host, as the engine does.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now; the rest follows in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.Start_Routine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Host.Stop_Routines(this);
		}

		/// <summary>Calls the named method after time seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.Add_Invoke(this, methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Add_Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Host.Cancel_Invokes(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float wake_time;
		internal int wake_frame;
		internal bool stopped;
	}

	/// <summary>Suspends a coroutine for the given seconds of game time (scaled by Time.timeScale).</summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
