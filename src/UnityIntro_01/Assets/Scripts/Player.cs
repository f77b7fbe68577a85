using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player piece that walks one square in its facing, pushes objects, opens doors with a key, picks
/// up keys and wins on a Win-tagged square. Damage plays a death sound and asks GameController to
/// load the lose screen, without removing the player.
/// </summary>
public class Player : GridObject, IGridObject
{
    private Orientable Orientator;
    private GameController Game;
    private Canvas UICanvas;
    private UIKey KeyImg;
    public bool _KeyState = false;

    public bool KeyState
    {
        get
        {
            return _KeyState;
        }
        set
        {
            _KeyState = value;
            // KeyImg is null until Start fetches it, so setting the key state earlier only stores
            // the value.
            KeyImg?.SetKeyState(_KeyState);
        }
    }
    
    void Start()
    {
        Initialize();
        Game = grid.gameObject.GetComponent<GameController>();
        UICanvas = FindObjectOfType<Canvas>();
        KeyImg = UICanvas.GetComponentInChildren<UIKey>();
        // Sends the inspector's starting key state to the UI now that KeyImg exists.
        KeyState = KeyState;
        Orientator = GetComponent<Orientable>();
        Orient();
    }

    public new void Orient()
    {
        Orientator.Orient(direction);
    }

    public bool Walk()
    {
        int nx = square.x;
        int ny = square.y;
        Utils.FDir(ref nx, ref ny, direction);
        if(!grid.SquareExists(nx, ny))
        {
            return false;
        }
        Square nextSq = grid.squares[nx, ny];
        if(nextSq.IsSolid())
        {
            IGridObject obj = nextSq.GetSolidObject();
            // A held key is spent to open a door, and OpenUp drops Solid so the move below
            // succeeds. Without a key the door is not Pushable, so Push fails.
            if((obj.Tag & Tag.Openable) > 0 && KeyState)
            {
                obj.OpenUp();
                KeyState = false;
            } else if(!nextSq.Push(direction, false))
            {
                return false;
            }
        }

        MoveToSquare(nextSq);
        return true;
    }

    public new void MoveToSquare(Square sq)
    {
        // Game.Win starts loading another scene, but the move below still finishes in this call.
        if(sq.CheckTag(Tag.Win))
        {
            Game.Win();
        }
        Key key = sq.GetGridObject<Key>();
        if(key != null)
        {
            KeyState = true;
            key.Remove();
            AudioPlayer.PlaySound("KeyPickup");
        }
        base.MoveToSquare(sq);
    }

    new public void TakeDamage()
    {
        AudioPlayer.PlaySound("Death");
        Game.Lose();
    }

    public Player()
    {
        Tag = Tag.Solid | Tag.Damageable | Tag.Knockbackable;
    }
}
