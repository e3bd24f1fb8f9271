/*
 * Exit dialog that, on each enable, copies every hot-game entry's sprite onto its Image and hides
 * the soldier object, and shows the soldier again on disable. Hot-game, YES and NO buttons each
 * play the click sound and wait 0.1 s. They then open a game's link, quit, or close the dialog and
 * return to the fake world.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Exit_Screen : MonoBehaviour {

	public GameObject ref_soldier;

	public Ref_HotGames_Meta[] ref_Hot_Games;

	void OnEnable()
	{
		Set_Images();
		ref_soldier.SetActive(false);
	}

	void OnDisable()
	{
		ref_soldier.SetActive(true);	
	}
	
	/// <summary>
	/// Id is used directly as an index into ref_Hot_Games rather than matched against each entry's
	/// iD, so it must lie in 0..Length-1.
	/// </summary>
	public void ButtonClicked(int Id)
	{
		StartCoroutine(butttonClick(Id));
	}
	
	private IEnumerator butttonClick(int Id)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);

		Application.OpenURL(ref_Hot_Games[Id].game_Link);
		
	}
	
	public void BaiscButton (string name)
	{
		StartCoroutine(basicbutttonClick(name));
	}
	
	private IEnumerator basicbutttonClick(string name)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		switch(name)
		{
			case "YES":
				Application.Quit();
			break;
			
			// Deactivating this object runs OnDisable at once, so the soldier reappears; the lines
			// after it still run because no yield follows.
			case "NO":
				this.gameObject.SetActive(false);
				GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(true);
				if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
                {
					GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
                }
			break;
		}  
	}
	
	private void Set_Images()
	{
		for(int i = 0 ; i < ref_Hot_Games.Length ; i++)
		{
			ref_Hot_Games[i].game_Image.GetComponent<Image>().sprite = ref_Hot_Games[i].game_Sprite;
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	[System.Serializable]
	public class Ref_HotGames_Meta {
		public string item_Name;
		public int iD;
		public Sprite game_Sprite;
		public Image game_Image;

		public string game_Link;
		
	}

}
