using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy that patrols in a straight line, one square per tick at rank 40. It reverses when the next
/// square is off the grid or solid. If the player is in sight along its facing, it shoots instead
/// of moving. Damage plays a death sound and removes it, and its Enemy tag counts it for
/// AllEnemiesDead.
/// </summary>
public class Roamer : GridObject, IGridObject
{
    private Orientable Orientator;
    public GameObject Bullet;

    private TickEvent tickEvent;
    void Start()
    {
        Initialize();
        Orientator = GetComponent<Orientable>();
        tickEvent = new TickEvent(Step, 40);
        grid.OnTick.Register(tickEvent);
        Orient();
    }

    public new void Remove()
    {
        grid.OnTick.Deregister(tickEvent);
        base.Remove();
    }

    public new void Orient()
    {
        Orientator.Orient(direction);
    }


    private void Step()
    {
        if(LooksAtPlayer())
            grid.ShootFrom(this, Bullet, false);
        else
            Move();
        // Move may have reversed direction, so the sprite is refreshed on every step.
        Orientator.Orient(direction);
    }

    /// <summary>
    /// Same line-of-sight walk as the sentries: the player is found first, the roamer's own square
    /// is exempt, and a solid square or the grid edge blocks the view.
    /// </summary>
    private bool LOSSq(Square sq)
    {
        if (sq.GetGridObject<Player>() != null)
            return true;
        if (sq != square && sq.IsSolid())
            return false;
        int nx = sq.x;
        int ny = sq.y;
        Utils.FDir(ref nx, ref ny, direction);
        if (!grid.SquareExists(nx, ny))
            return false;
        return LOSSq(grid.squares[nx, ny]);
    }

    private bool LooksAtPlayer()
    {
        return LOSSq(this.square);
    }

    private void Move()
    {
        int nx = square.x;
        int ny = square.y;
        Utils.FDir(ref nx, ref ny, direction);
        if(!grid.SquareExists(nx, ny))
        {
            // Turning around uses up this tick; the roamer moves on the next one.
            direction = Utils.Flip(direction);
            return;
        }
        Square nextSq = grid.squares[nx, ny];
        if (nextSq.IsSolid())
        {
            direction = Utils.Flip(direction);
            return;
        }

        MoveToSquare(nextSq);
    }

    public new void TakeDamage()
    {
        AudioPlayer.PlaySound("Death");
        Remove();
    }

    public Roamer()
    {
        Tag = Tag.Solid | Tag.Damageable | Tag.Enemy | Tag.Knockbackable;
    }
}
