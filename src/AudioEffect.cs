/*
 * Shows the on or off texture and sets the global volume to 1 or 0 from the shared soundOff flag.
 */
using UnityEngine;

public class AudioEffect : MonoBehaviour
{
	public Texture soundOn;
	public Texture soundOff;

	void ChangeTexture()
	{
		GetComponent<GUITexture>().texture = StaticVariables.soundOff ? soundOff : soundOn;
		AudioListener.volume = StaticVariables.soundOff ? 0 : 1;
	}
}
