using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Owns the level grid: a sizeX by sizeY array of Squares, the tick emitter that advances every
/// turn-based object, and the list of Enemy-tagged objects. Grid objects register from their own
/// Start or Awake, which can run before this component's Update. For that reason the array is built
/// lazily by whichever of Update or RegisterGridObject comes first. Registration converts a world
/// position to a cell and snaps the object to that cell's centre. ShootFrom uses the same path to
/// place new bullets.
/// </summary>
public class GridController : MonoBehaviour
{
    public int sizeX;
    public int sizeY;

    [System.NonSerialized]
    public Square[,] squares;

    [System.NonSerialized]
    public TickEventEmitter OnTick = new TickEventEmitter();

    private Grid gridComp;

    private List<GridObject> enemies;

    private bool initialized = false;

    public void InvokeTickEvent()
    {
        OnTick.Invoke();
    }

    private void Start()
    {
        AudioPlayer.PlayMusic("Background");
    }

    private void Initialize()
    {
        gridComp = GetComponent<Grid>();
        squares = new Square[sizeX, sizeY];
        for (int ix = 0; ix < sizeX; ix++)
            for (int iy = 0; iy < sizeY; iy++)
            {
                Square sq = new Square();
                sq.grid = this;
                sq.x = ix;
                sq.y = iy;
                // Cell centre: with the grid at (0,0) and a cell size of 1, square (2,3) sits at
                // (2.5,3.5).
                sq.position = (Vector2)transform.position + new Vector2((ix + 0.5f) * gridComp.cellSize.x, (iy + 0.5f) * gridComp.cellSize.y);
                squares[ix, iy] = sq;
            }
        enemies = new List<GridObject>();
        initialized = true;
    }

    private void Update()
    {
        if(!initialized)
        {
            Initialize();
        }
    }

    public bool SquareExists(int x, int y)
    {
        return x >= 0 && x < sizeX && y >= 0 && y < sizeY;
    }

    public Square RegisterGridObject(GridObject obj)
    {
        if (!initialized)
        {
            Initialize();
        }

        Vector2 relpos = (Vector2)obj.gameObject.transform.position - (Vector2)transform.position;
        // The int cast truncates toward zero, so a relative position of (2.7,0.3) maps to square
        // (2,0). Positions outside the grid fall back to square (0,0).
        int x = (int)(relpos.x / gridComp.cellSize.x);
        int y = (int)(relpos.y / gridComp.cellSize.y);
        Square sq = SquareExists(x, y) ? squares[x, y] : squares[0,0];
        RegisterGridObjectAtSquare(obj, sq);
        return sq;
    }

    private void RegisterGridObjectAtSquare(GridObject obj, Square sq)
    {
        sq.content.Add(obj);
        obj.square = sq;
        obj.MoveToSquare(sq);
        if ((obj.Tag & Tag.Enemy) > 0)
        {
            enemies.Add(obj);
        }
    }

    public void ShootFrom(GridObject actor, GameObject Bullet, bool player = false, int customDirection = -1)
    {
        GameObject bulletObj = Instantiate(Bullet);
        BulletController bullet = bulletObj.GetComponent<BulletController>();
        int direction = actor.direction;
        // A negative customDirection, such as the default -1, keeps the shooter's facing.
        if (customDirection >= 0)
        {
            direction = customDirection;
        }
        bullet.direction = direction;
        RegisterGridObjectAtSquare(bullet, actor.square);
        if(player)
        {
            bullet.playerBullet = true;
        }
        // Stepping at once moves the bullet out of the shooter's square, or hits what is in front,
        // within this same call.
        bullet.Step();
    }

    public bool AllEnemiesDead()
    {
        // Removed enemies are destroyed Unity objects, which compare equal to null, so they count
        // as dead; an empty list also returns true.
        foreach(GridObject e in enemies)
        {
            if(e != null)
            {
                return false;
            }
        }
        return true;
    }
}
