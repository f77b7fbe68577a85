/*
 * Bullet behaviour that only damages whatever the bullet hits.
 */
using UnityEngine;

public class BasicBullet : MonoBehaviour, IBulletInteraction
{
    public void Interact(BulletController bullet, IGridObject target)
    {
        target.TakeDamage();
    }
}
