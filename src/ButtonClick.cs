/*
 * Reports a left click inside this object's GUITexture rect to ClickEventManager, by the object's
 * name.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
	void Update()
	{
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
			ClickEventManager.CheckGUIClick(gameObject.name, gameObject);
	}
}
