using UnityEngine;

/// <summary>
/// Solid grid object that pushes can move; damage has no effect on it.
/// </summary>
public class Crate : GridObject, IGridObject
{

    void Start()
    {
        Initialize();
    }

    public Crate()
    {
        Tag = Tag.Solid | Tag.Pushable;
    }
}
