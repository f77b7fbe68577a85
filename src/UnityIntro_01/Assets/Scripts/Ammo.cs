/*
 * Tracks four bullet types, each with a prefab, a remaining count and an icon, and exposes the
 * selected type as CurrentBullet and CurrentAmmo. Decrement and Cycle change a count or the
 * selection and then call UpdateValues. UpdateValues copies the selected slot into the public
 * properties and refreshes the UI components found under the scene's Canvas in Start.
 */
using UnityEngine;

public class Ammo : MonoBehaviour
{
    public GameObject Bullet1;
    public int Ammo1;
    public Sprite Sprite1;

    public GameObject Bullet2;
    public int Ammo2;
    public Sprite Sprite2;

    public GameObject Bullet3;
    public int Ammo3;
    public Sprite Sprite3;

    public GameObject Bullet4;
    public int Ammo4;
    public Sprite Sprite4;

    /// <summary>
    /// Selected slot, 1 to 4; every switch below ignores any other value.
    /// </summary>
    private int bullet;

    private Canvas UICanvas;
    private UIBullets BulletCountText;
    private UIBulletType BulletTypeImg;

    public GameObject CurrentBullet { get; private set; }
    public int CurrentAmmo { get; private set; }

    public Ammo()
    {
        bullet = 1;
    }

    private void Start()
    {
        UICanvas = FindObjectOfType<Canvas>();
        BulletCountText = UICanvas.GetComponentInChildren<UIBullets>();
        BulletTypeImg = UICanvas.GetComponentInChildren<UIBulletType>();
        // Start must run before UpdateValues, because UpdateValues calls into the two UI
        // components fetched here.
        UpdateValues();
    }

    private void UpdateValues()
    {
        switch(bullet)
        {
            case 1:
                CurrentBullet = Bullet1;
                CurrentAmmo = Ammo1;
                BulletTypeImg.ChangeImage(Sprite1);
                break;
            case 2:
                CurrentBullet = Bullet2;
                CurrentAmmo = Ammo2;
                BulletTypeImg.ChangeImage(Sprite2);
                break;
            case 3:
                CurrentBullet = Bullet3;
                CurrentAmmo = Ammo3;
                BulletTypeImg.ChangeImage(Sprite3);
                break;
            case 4:
                CurrentBullet = Bullet4;
                CurrentAmmo = Ammo4;
                BulletTypeImg.ChangeImage(Sprite4);
                break;
        }

        BulletCountText.UpdateCount(CurrentAmmo);
    }

    /// <summary>
    /// Only the selected slot's count drops, and CurrentAmmo is a separate int, so UpdateValues is
    /// needed to refresh it; the caller checks CurrentAmmo &gt; 0 first.
    /// </summary>
    public void Decrement()
    {
        switch (bullet)
        {
            case 1:
                Ammo1--;
                break;
            case 2:
                Ammo2--;
                break;
            case 3:
                Ammo3--;
                break;
            case 4:
                Ammo4--;
                break;
        }
        UpdateValues();
    }

    public void Cycle(int n)
    {
        // Wraps within 1 to 4: with n = 1, slot 4 gives (4+3+1)%4+1 = 1; with n = -1, slot 1 gives
        // (1+3-1)%4+1 = 4.
        bullet = ((bullet + 3 + n) % 4) + 1;
        UpdateValues();
    }
}
