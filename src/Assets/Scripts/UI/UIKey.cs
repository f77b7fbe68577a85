/*
 * Shows or hides a key icon by setting its alpha to 1 or 0, and starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIKey : MonoBehaviour
{
    public Image KeySprite;

    private void Awake() 
    {
        // Replaces any KeySprite set from outside with this object's own Image.
        KeySprite = GetComponent<Image>();
	SetKeyState(false);
    }

    public void SetKeyState(bool Key)
    {
        // Keeps the existing RGB so only the visibility changes.
        KeySprite.color = new Color(KeySprite.color.r, KeySprite.color.g, KeySprite.color.b, (Key ? 1 : 0));
    }

}
