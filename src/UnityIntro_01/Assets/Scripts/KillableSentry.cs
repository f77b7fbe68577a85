using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stationary enemy that fires along its facing each tick, at rank 30, when nothing solid stands
/// between it and the player. Any damage removes it, and its Enemy tag counts it toward
/// AllEnemiesDead.
/// </summary>
public class KillableSentry : GridObject, IGridObject
{
    private Orientable Orientator;

    public GameObject Bullet;

    private TickEvent tickEvent;

    void Start()
    {
        Initialize();
        Orientator = GetComponent<Orientable>();
        tickEvent = new TickEvent(Step, 30);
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

    public new void TakeDamage()
    {
        Remove();
    }

    private void Step()
    {
        if (LooksAtPlayer())
            grid.ShootFrom(this, Bullet, false);
    }

    /// <summary>
    /// Walks the squares along direction recursively. The player check comes before the solid check
    /// because the player is itself solid. The sentry's own square is exempt, since the sentry is
    /// solid too. Reaching the grid edge means no line of sight.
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

    public KillableSentry()
    {
        Tag = Tag.Solid | Tag.Damageable | Tag.Enemy | Tag.Knockbackable;
    }
}
