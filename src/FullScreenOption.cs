using UnityEngine;

/// <summary>
/// Please add this script to any persistent object in your scene.
/// The script will listen to the F5 key and switch the full screen mode on or off.
/// You can also place it on a button and remove the necessity of using key commands.
/// </summary>

[AddComponentMenu("Common/Full Screen Option")]
public class FullScreenOption : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.F5))
		{
			// Leaving full screen always goes to a 1280x720 window. Entering uses the monitor's
			// current resolution.
			if (Screen.fullScreen)
			{
				Screen.SetResolution(1280, 720, false);
			}
			else
			{
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
		}
	}
}
