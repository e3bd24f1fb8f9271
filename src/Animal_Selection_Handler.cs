/*
 * Drives an animal picker for the mission chosen in Game_Controller. Entries whose index is below
 * that mission's unlocked count in PlayerPrefs show white, later ones black, and the current pick
 * grey. Each enable rebuilds these colours, shows entry 0's name and sprite, and reselects the
 * last clicked index through Click_Animal. A click swaps the large sprite, shows Next_Btn only for
 * an unlocked index, and gives the name label's Text_Handler a 1-based animal id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Animal_Selection_Handler : MonoBehaviour {

    /// <summary>
    /// Serializable so the ref_Animals_Details array can be edited in the Inspector;
    /// ref_animal_image is the entry's own Image that gets recoloured, while the sprite goes to the
    /// shared animal_Image.
    /// </summary>
    [Serializable]
    public class Animals_Details {
        public string ref_animal_name;
        public Sprite ref_animal_sprite;
        public Image ref_animal_image;
    }

    int pre_level_Cliked;
    /// <summary>
    /// Starts at 0 and keeps its value while the object is disabled, so OnEnable reselects the last
    /// pick.
    /// </summary>
    int current_level_Cliked;
    public Text animal_name;
    public Image animal_Image;
    public GameObject Next_Btn;
    int availableLevels =1;
    int selectedMission =1;
    public Animals_Details[] ref_Animals_Details;

    void OnEnable() {

        // selectedMission is refreshed first, so the colouring and the Click_Animal call below
        // use the current mission.
        selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
        availableLevels = getAvailableLevels(selectedMission);
        Basic_Level_Settings();
        Next_Btn.SetActive(true);
        animal_name.text = ref_Animals_Details[0].ref_animal_name;
        animal_Image.sprite = ref_Animals_Details[0].ref_animal_sprite;
        Click_Animal(current_level_Cliked);
        Debug.Log("JANAB "+current_level_Cliked+ " Alex" + pre_level_Cliked);
    }
	/// <summary>
	/// The key is Mission&lt;n&gt;Levels with a default of 1, so entry 0 counts as open for a
	/// mission with no saved value.
	/// </summary>
	int getAvailableLevels(int selectedMission){
	
		return PlayerPrefs.GetInt ("Mission"+selectedMission+"Levels", 1);
	
	}
	void Start () {

    }
    void Update () {

    }

    public void Click_Animal(int animal_no) {

        current_level_Cliked = animal_no;
        animal_Image.sprite = ref_Animals_Details[animal_no].ref_animal_sprite;
        // Post-increment: Check_Lock gets the 0-based index and check_Animal_Name the next value,
        // so index 0 maps to case 1. Example: animal_no 2 checks the lock with 2 and names with 3
        // (elephant).
        Check_Lock(animal_no++);
        check_Animal_Name(animal_no++);
    }

    void Check_Lock(int levelno) {

		// The local shadows the field and reads PlayerPrefs again, so a count saved while the
		// panel is open is used here.
		int availableLevels = getAvailableLevels(selectedMission);
        // Unlocked means the index is below the count: with 3 open levels, index 2 shows Next_Btn
        // and index 3 hides it.
        if(availableLevels>levelno) {
            Next_Btn.SetActive(true);
        }else {
            Next_Btn.SetActive(false);
        }
    }

    void Basic_Level_Settings() {
		int availableLevels = getAvailableLevels(selectedMission);
        for (int i = 0; i < ref_Animals_Details.Length; i++)
        {
            if (i < availableLevels)
            {
                ref_Animals_Details[i].ref_animal_image.color = Color.white;
                
            }else {
            
                ref_Animals_Details[i].ref_animal_image.color = Color.black;
            }
        }
		click_Effect ();
    }

	void click_Effect(){
	
		// Whitens the selected mission's open entries, then greys the current one.
		int availableLevels = getAvailableLevels(selectedMission);
		
		for (int i = 0; i < ref_Animals_Details.Length; i++)
		{
			if (i < availableLevels)
			{
				ref_Animals_Details[i].ref_animal_image.color = Color.white;
			}
		}
		// Applied last, so the current entry is grey even when its index is locked and was painted
		// black above. current_level_Cliked must be a valid index.
		ref_Animals_Details[current_level_Cliked].ref_animal_image.color = Color.gray;
	}
    void check_Animal_Name(int index) {

        switch (index)
        {
            case 1:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.stag;
            break;
            case 2:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.lion;
            break;
            case 3:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.elephant;
            break;
            case 4:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.bear;
            break;
            case 5:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.giraffe;
            break;
            case 6:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.wolf;
            break;
            case 7:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.zebra;
            break;
            case 8:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.rhino;
            break;
            case 9:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.bull;
            break;
            case 10:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.kingkong;
            break;
            case 11:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.dino;
            break;

            // Ids outside 1 to 11 fall back to stag, so a twelfth entry would also get that name.
            default:
            animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.stag;
            break;

        }

        animal_name.gameObject.GetComponent<Text_Handler>().Update_language_Theme_Meta();
    }
}
