/*
 * Solid grid object that cannot be pushed and registers with the grid when the scene starts.
 */
using UnityEngine;

public class Border : GridObject, IGridObject
{
    void Start()
    {
        Initialize();
    }

    public Border()
    {
        Tag = Tag.Solid;
    }
}
