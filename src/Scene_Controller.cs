using UnityEngine;

/// <summary>
/// The gameplay scene's own state: the joystick, the points by the player that the soldiers run to
/// and aim at, the shared aggressive flag and the kill count. The last kill completes the level.
/// </summary>
public class Scene_Controller : MonoBehaviour
{
	public GameObject ref_joystic;
	public Transform player_fake_pos;
	public Transform ref_Player_LookAT;
	public Transform ref_Player_hit_PT;
	public bool EnemyAggresiveMode;
	public int total_Count;
	int total_Enemies;

	void Awake()
	{
		Singleton<Game_Controller>.Instance.ref_Scene_Controller = this;
		// Every soldier is tagged "Enemy" in the scene; the count is taken before any dies.
		total_Enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
	}

	public Transform get_Player_LookAT()
	{
		return ref_Player_LookAT;
	}

	public Transform get_Player_hit_PT()
	{
		return ref_Player_hit_PT;
	}

	public void enemie_Died()
	{
		total_Count++;
		if (total_Count == total_Enemies)
		{
			Game_Controller.Instance.ref_UIController.GameCompleted();
		}
	}
}
