using UnityEngine;

public class EventManager : MonoBehaviour
{
	
    public static event System.Action<int> updateUI = null;
    /// <summary>
    /// Raises updateUI with s; does nothing while no handler is subscribed.
    /// </summary>
    public static void UIStatus( int s)
	{	
		if (updateUI != null)
		{
			updateUI(s);
		}
	}
}
