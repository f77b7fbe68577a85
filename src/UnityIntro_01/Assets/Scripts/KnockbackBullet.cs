using UnityEngine;

/// <summary>
/// Pushes the target square by square along the bullet's direction until a push fails or the target
/// is removed.
/// </summary>
public class KnockbackBullet : MonoBehaviour, IBulletInteraction
{
    public void Interact(BulletController bullet, IGridObject target)
    {
        bool r;
        do
            r = target.square.Push(bullet.direction, true);
        while (r && target.square.content.Contains(target));
    }
}
