using UnityEngine;

/// <summary>
/// Door that stays solid until every tracked enemy is gone. The check runs once per tick at rank
/// 1000, after bullets, sentries and roamers have acted. Opening swaps the sprite and makes the
/// square enterable but not a push target. It also deregisters the check.
/// </summary>
public class EnemyDoor : GridObject, IGridObject
{
    public Sprite OpenSprite;

    private SpriteRenderer SpriteRenderer;
    private TickEvent tickEvent;

    void Start()
    {
        Initialize();
        SpriteRenderer = GetComponent<SpriteRenderer>();
        tickEvent = new TickEvent(Check, 1000);
        grid.OnTick.Register(tickEvent);
    }

    public EnemyDoor()
    {
        Tag = Tag.Solid;
    }

    private void Check()
    {
        if(grid.AllEnemiesDead())
        {
            Open();
            grid.OnTick.Deregister(tickEvent);
        }
    }

    private void Open()
    {
        Tag = Tag.Unpushable;
        SpriteRenderer.sprite = OpenSprite;
        AudioPlayer.PlaySound("DoorOpen");
    }
}
