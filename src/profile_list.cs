using UnityEngine;

/// <summary>
/// Combo box for the profile panel: a button shows the current entry; pressing it opens the list,
/// and pressing an entry selects it and closes the list.
/// </summary>
public class profile_list {
	
	private bool isOpen = false;
	private int selectedItemIndex = 0;
	
	public int GetSelectedItemIndex () {
		return selectedItemIndex;
	}
	
	public int List (Rect rect, string buttonText, GUIContent[] listContent, GUIStyle listStyle) {
		
		if (GUI.Button (rect, buttonText)) {
			isOpen = !isOpen;
		} else if (isOpen) {
			for (int i = 0; i < listContent.Length; i++) {
				if (GUI.Button (new Rect (rect.x, rect.y + rect.height * (i + 1), rect.width, rect.height), listContent[i].text)) {
					selectedItemIndex = i;
					isOpen = false;
				}
			}
		}
		
		return selectedItemIndex;
	}
}
