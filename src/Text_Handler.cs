using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the animal-name Text. The game holds no language data, so the name of txt_Name is the text.
/// </summary>
public class Text_Handler : MonoBehaviour
{
	public enum Text_Name
	{
		stag,
		lion,
		elephant,
		bear,
		giraffe,
		wolf,
		zebra,
		rhino,
		bull,
		kingkong,
		dino
	}

	public Text_Name txt_Name;

	public void Update_language_Theme_Meta()
	{
		GetComponent<Text>().text = txt_Name.ToString();
	}
}
