using UnityEngine;

/// <summary>
/// Non-solid marker whose Win tag ends the level when the player steps onto its square.
/// </summary>
public class Flag : GridObject, IGridObject
{

    void Start()
    {
        Initialize();
    }

    public Flag()
    {
        Tag = Tag.Win;
    }
}
