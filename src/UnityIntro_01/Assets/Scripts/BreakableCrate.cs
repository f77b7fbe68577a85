/*
 * Solid crate that can be pushed, and is removed with a breaking sound when damaged.
 */
using UnityEngine;

public class BreakableCrate : GridObject, IGridObject
{
    void Start()
    {
        Initialize();
    }

    public BreakableCrate()
    {
        Tag = Tag.Solid | Tag.Pushable | Tag.Damageable;
    }

    public new void TakeDamage()
    {
        AudioPlayer.PlaySound("CrateBreak");
        Remove();
    }
}
