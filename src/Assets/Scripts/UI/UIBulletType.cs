/*
 * Swaps the sprite shown on this object's Image, which is cached in Awake so ChangeImage must come
 * after it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBulletType : MonoBehaviour
{
    Image plaatje;

    private void Awake() 
    {
        plaatje = GetComponent<Image>();
    }

    public void ChangeImage(Sprite BulletSprite)
    {
        plaatje.sprite = BulletSprite;
    }
}
