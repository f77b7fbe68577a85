using UnityEngine;

/// <summary>
/// Locked door that blocks movement until a player holding a key opens it.
/// </summary>
public class Door : GridObject, IGridObject
{
    public Sprite OpenSprite;
    
    private SpriteRenderer SpriteRenderer;


    void Start()
    {
        Initialize();
        SpriteRenderer = GetComponent<SpriteRenderer>();
    }

    public Door()
    {
        Tag = Tag.Solid | Tag.Openable;
    }

    public new void OpenUp()
    {
        // Replacing every tag drops Solid, so the player can enter. Unpushable still stops pushed
        // or knocked-back objects from being moved into this square.
        Tag = Tag.Unpushable;
        SpriteRenderer.sprite = OpenSprite;
        AudioPlayer.PlaySound("DoorOpen");
    }
}
