using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// One grid cell: its coordinates, its world centre and the set of grid objects in it. Queries look
/// for a solid object, a type or tag bits, and Push moves a chain of objects one square along a
/// direction.
/// </summary>
public class Square
{
    public GridController grid;
    public HashSet<IGridObject> content = new HashSet<IGridObject>();
    public int x;
    public int y;
    public Vector2 position;

    public bool IsSolid()
    {
        foreach(IGridObject obj in content)
        {
            if ((obj.Tag & Tag.Solid) > 0) {
                return true;
            }
        }
        return false;
    }

    public IGridObject GetSolidObject()
    {
        foreach (IGridObject obj in content)
        {
            if ((obj.Tag & Tag.Solid) > 0)
            {
                return obj;
            }
        }
        return null;
    }

    public T GetGridObject<T>()
    {
        foreach(IGridObject obj in content)
        {
            if(obj is T)
            {
                return (T)obj;
            }
        }
        return default(T);
    }

    /// <summary>
    /// True if any object shares at least one bit with tag.
    /// </summary>
    public bool CheckTag(Tag tag)
    {
        foreach (IGridObject obj in content)
        {
            if ((obj.Tag & tag) > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Recursive: the far end is checked first, and objects then move back to front. Example:
    /// pushing crate, crate, empty to the right succeeds and both crates shift; crate, crate, wall
    /// fails and nothing moves. Knockback also moves Knockbackable objects that are not Pushable,
    /// and the grid edge returns false.
    /// </summary>
    public bool Push(int direction, bool knockback)
    {
        if (!IsSolid() && !CheckTag(Tag.Unpushable)) // empty
        {
            return true;
        }

        if (!CheckTag(Tag.Pushable))
        {
            if (!knockback || !CheckTag(Tag.Knockbackable))
                return false;
        }

        int nx = x;
        int ny = y;
        Utils.FDir(ref nx, ref ny, direction);
        if (!grid.SquareExists(nx, ny))
            return false;
        Square nextSq = grid.squares[nx, ny];
        bool r = nextSq.Push(direction, knockback);
        if (r)
            GetSolidObject().MoveToSquare(nextSq);
        return r;
    }
}
