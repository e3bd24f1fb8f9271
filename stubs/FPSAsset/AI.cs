// Stand-in for the first-person player asset's AI component: it only registers itself, on Start,
// with the NPCRegistry that the scene gives it.
using UnityEngine;

public class AI : MonoBehaviour
{
	public NPCRegistry NPCRegistryComponent;

	void Start()
	{
		NPCRegistryComponent.RegisterNPC(this);
	}
}
