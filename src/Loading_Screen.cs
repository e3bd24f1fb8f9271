using UnityEngine;

/// <summary>
/// On a loading screen: loads its scene when it is shown.
/// </summary>
public class Loading_Screen : MonoBehaviour
{
	public string scene_Name;

	void OnEnable()
	{
		Application.LoadLevel(scene_Name);
	}
}
