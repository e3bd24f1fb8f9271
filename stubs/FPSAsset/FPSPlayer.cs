// Stand-in for the first-person player asset's FPSPlayer: it takes damage off its hit points and
// hands it to the game's HUD, so enemy fire shows on the health bar.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
	{
		hitPoints -= damage;
		Game_Controller.Instance.ref_UIController.damage_HealthBAR(damage);
	}
}
