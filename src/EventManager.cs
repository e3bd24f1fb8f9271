using UnityEngine;

public class EventManager : MonoBehaviour
{
	
    public static event System.Action<int> updateUI = null;
    /// <summary>
    /// Raises updateUI with screen_NO; does nothing while no handler is subscribed.
    /// </summary>
    public static void UIStatus( int screen_NO)
	{	
		if (updateUI != null)
		{
			updateUI(screen_NO);
		}
	}
}
