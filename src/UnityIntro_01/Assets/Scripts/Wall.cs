using UnityEngine;

/// <summary>
/// Solid grid object that cannot be pushed and ignores damage.
/// </summary>
public class Wall : GridObject, IGridObject
{
    void Start()
    {
        Initialize();
    }

    public Wall() {
        Tag = Tag.Solid;
    }
}
