/*
 * Hides the scene's joystick, when one is assigned, and pauses game time once the panel starts.
 */
using UnityEngine;

public class LevelFailedPanel : MonoBehaviour
{
        void onEnable()
        {

        }
        // Use this for initialization
        void Start()
        {
                if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                {
                        Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(false);
                }
                // At zero, Time.deltaTime reads 0 until the scale is reset.
                Time.timeScale = 0;
        }
        // Update is called once per frame
        void Update()
        {

        }
}
