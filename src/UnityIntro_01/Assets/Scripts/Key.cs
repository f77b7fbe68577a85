using UnityEngine;

/// <summary>
/// Non-solid pickup that the player collects by entering its square, which grants one door opening.
/// </summary>
public class Key : GridObject, IGridObject
{

    void Start()
    {
        Initialize();
    }

    public Key()
    {
        Tag = Tag.None;
    }
}
