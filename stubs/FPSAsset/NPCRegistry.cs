// Stand-in for the first-person player asset's NPCRegistry: the list of registered AIs.
using System.Collections.Generic;
using UnityEngine;

public class NPCRegistry : MonoBehaviour
{
	public List<AI> Npcs = new List<AI>();

	public void RegisterNPC(AI npc)
	{
		Npcs.Add(npc);
	}

	public void UnregisterNPC(AI npc)
	{
		Npcs.Remove(npc);
	}
}
