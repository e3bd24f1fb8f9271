/*
 * Shows one GameObject of weapons_Buttons at a time and steps through them with wrap-around,
 * playing the button sound on each step. Start activates only index 0, so the other entries must
 * already be inactive.
 */
using UnityEngine;

public class Change_Weapons_Button : MonoBehaviour
{

    public GameObject[] weapons_Buttons;
    int btn_index; 
    void Start ()
    {
        btn_index = 0;
        weapons_Buttons[btn_index].SetActive(true);
    }

    public void Next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index++;

        // Past the end wraps to 0: with three buttons, Next from index 2 gives 0, which hides [2]
        // and shows [0].
        if (btn_index > (weapons_Buttons.Length - 1))
        {
            btn_index = 0;
        }
        if (btn_index == 0)
        {
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);
        }
        else
        {
            weapons_Buttons[btn_index].SetActive(true);
            weapons_Buttons[btn_index - 1].SetActive(false);
        }
    }

    public void Back_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index--;

        // Below 0 wraps to the last index, which then hides [0]; with a single button the same
        // entry is hidden and shown again, so it stays visible.
        if (btn_index < 0)
        {
            btn_index = weapons_Buttons.Length - 1;
        }
        if (btn_index == weapons_Buttons.Length - 1)
        {
            weapons_Buttons[0].SetActive(false);
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(true);
        }
        else
        {
            weapons_Buttons[btn_index + 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
