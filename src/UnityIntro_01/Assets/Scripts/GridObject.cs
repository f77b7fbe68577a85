using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Base for everything placed on the grid: it finds the GridController, registers into a Square,
/// moves between squares and removes itself. Subclasses set Tag in their constructor and hide
/// members such as TakeDamage, OpenUp, Orient or Remove with new. Re-listing IGridObject in their
/// declarations makes calls through that interface reach the hiding versions. These empty versions
/// serve the classes that do not hide them.
/// </summary>
public abstract class GridObject : MonoBehaviour, IGridObject
{
    public GridController grid { get; private set; }
    public Square square { get; set; }
    public Tag Tag { get; protected set; }

    public GridObject()
    {
        Tag = Tag.None;
    }

    public int _direction = 0;
    public int direction { get => _direction;
        set { _direction = value; } }


    public void Initialize()
    {
        grid = FindObjectOfType<GridController>();
        square = grid.RegisterGridObject(this);
    }

    public void Remove()
    {
        square.content.Remove(this);
        Destroy(this.gameObject);
    }

    public void MoveToSquare(Square sq)
    {
        square.content.Remove(this);
        sq.content.Add(this);
        square = sq;
        this.gameObject.transform.position = sq.position;

        // Only solid objects check for a bullet already waiting in the destination, so walking
        // into a bullet counts as being hit.
        if ((this.Tag & Tag.Solid) == 0)
            return;

        BulletController bc = sq.GetGridObject<BulletController>();
        if(bc != null && bc.Hittable(this))
        {
            bc.Hit(this);
        }
    }

    public void TakeDamage()
    {
    }

    public void OpenUp()
    {
    }

    public void Orient()
    {
    }
}
