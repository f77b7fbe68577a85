/*
 * Solid wall that cannot be pushed, and is removed with the crate-breaking sound when damaged.
 */
using UnityEngine;

public class BreakableWall : GridObject, IGridObject
{
    void Start()
    {
        Initialize();
    }

    public BreakableWall()
    {
        Tag = Tag.Solid | Tag.Damageable;

    }

    public new void TakeDamage()
    {
        AudioPlayer.PlaySound("CrateBreak");
        Remove();
    }
}
