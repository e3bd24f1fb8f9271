// Stand-in for the Unity engine's UI package (UnityEngine.UI): Text, Image and Button draw nothing,
// they hold what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = System.Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
