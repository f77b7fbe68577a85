using UnityEngine;

/// <summary>
/// On hit, fires InternalBullet back from the target's square in the opposite direction, with the
/// same owner, and then damages the target.
/// </summary>
public class FlipBullet : MonoBehaviour, IBulletInteraction
{
    public GameObject InternalBullet;

    public void Interact(BulletController bullet, IGridObject target)
    {
        bullet.grid.ShootFrom((GridObject)target, InternalBullet, bullet.playerBullet,Utils.Flip(bullet.direction));
        target.TakeDamage();
    }

}
