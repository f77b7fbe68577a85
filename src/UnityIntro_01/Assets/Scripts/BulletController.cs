using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a bullet one square per tick along its direction. It registers at rank 10, so it acts
/// before the sentries, roamers and enemy doors. Each step does one of three things: it leaves the
/// grid and removes itself, hits a solid target it may hit, or moves on. A hit passes the target to
/// the IBulletInteraction component on the same GameObject and then removes the bullet.
/// </summary>
public class BulletController : GridObject, IGridObject
{

    private TickEvent tickEvent;
    private IBulletInteraction BulletInteraction;

    [System.NonSerialized]
    public bool playerBullet = false;

    private void Awake()
    {
        Initialize();
        BulletInteraction = GetComponent<IBulletInteraction>();
    }

    void Start()
    {
        tickEvent = new TickEvent(Step, 10);
        grid.OnTick.Register(tickEvent);
        Rotate(direction);
        AudioPlayer.PlaySound("Gun");
    }

    public BulletController()
    {
        Tag = Tag.None;
        playerBullet = false;
    }

    private void Rotate(int rotation)
    {
        gameObject.transform.Rotate(0, 0, 90 + 90*rotation);
    }

    public new void Remove()
    {
        grid.OnTick.Deregister(tickEvent);
        base.Remove();
    }

    public void Step()
    {
        int nx = square.x;
        int ny = square.y;
        Utils.FDir(ref nx, ref ny, direction);
        if(!grid.SquareExists(nx, ny))
        {
            Remove();
            return;
        }

        Square nextSq = grid.squares[nx, ny];
        // Solid objects the bullet may not hit do not block it; it moves into their square and
        // carries on.
        if(nextSq.IsSolid() && Hittable(nextSq.GetSolidObject()))
        {
            Hit(nextSq.GetSolidObject());
            return;
        } else 

        MoveToSquare(nextSq);
    }

    public bool Hittable(IGridObject target)
    {
        // Player bullets hit anything but the Player; enemy bullets hit anything without the Enemy
        // tag, so they pass through enemies.
        return (playerBullet && target as Player == null) || (!playerBullet && ((target.Tag & Tag.Enemy) == 0));
    }

    public void Hit(IGridObject target)
    {
        BulletInteraction.Interact(this, target);
        Remove();
    }
}
