using UnityEngine;

/// <summary>
/// All behaviour comes from BaseUI; this class adds nothing of its own.
/// </summary>
public class GameOverPanel : BaseUI {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
