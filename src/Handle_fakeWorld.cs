using UnityEngine;

/// <summary>
/// On the object named "Fake_World": shows or hides the menu's 3D backdrop objects it holds, never
/// its own object, so GameObject.Find keeps finding it.
/// </summary>
public class Handle_fakeWorld : MonoBehaviour
{
	public GameObject[] ref_world_Objects;

	public void is_worldActive(bool status)
	{
		foreach (GameObject item in ref_world_Objects)
		{
			item.SetActive(status);
		}
	}
}
