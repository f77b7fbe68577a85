using UnityEngine;

/// <summary>
/// On hit, damages the target and every solid object in the squares next to it, then plays an
/// explosion sound.
/// </summary>
public class ExplosionBullet : MonoBehaviour, IBulletInteraction
{
    public void Interact(BulletController bullet, IGridObject target)
    {
        Square square = target.square;
        target.TakeDamage();
        // Directions 0 to 3 cover each neighbour; squares off the grid or without a solid object
        // are skipped.
        for(int i = 0; i < 4; i++)
        {
            int x = square.x;
            int y = square.y;
            Utils.FDir(ref x, ref y, i);
            if (!target.grid.SquareExists(x, y))
                continue;
            Square nSq = target.grid.squares[x, y];
            if (!nSq.IsSolid())
                continue;
            nSq.GetSolidObject().TakeDamage();
        }
        AudioPlayer.PlaySound("Explosion");

    }
}
