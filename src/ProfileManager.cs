using UnityEngine;

/// <summary>
/// Saves the player's profile and settings.
/// </summary>
public class ProfileManager : MonoBehaviour {
	/// <summary>
	/// The engine would wait for the end of the frame; there is no frame loop here, so the settings
	/// are saved at once.
	/// </summary>
	public static void SaveAtEndOfFrame(){
		PreviewLabs.PlayerPrefs.Flush();
	}
}
