using UnityEngine;

/// <summary>
/// A button: a tap goes to the screen that holds it, while that screen's manager takes input.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		GUIItemsManager lScreen = null;
		for (Transform lParent = transform; lParent != null && lScreen == null; lParent = lParent.parent)
		{
			lScreen = lParent.GetComponent<GUIItemsManager>();
		}
		if (lScreen != null && lScreen._screenManager != null && lScreen._screenManager.IsInputEnabled)
		{
			lScreen.OnSelectedEvent(this);
		}
	}
}
