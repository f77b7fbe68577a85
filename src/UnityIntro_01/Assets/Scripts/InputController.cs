using UnityEngine;

/// <summary>
/// Turns one key press per frame into a player action, and advances the game a tick after actions
/// that take a turn. The else-if chain handles only the first matching key. Shooting with ammo
/// left, a successful step and R advance a tick. Turning with the arrow keys, cycling ammo, a
/// blocked step or firing with no ammo do not.
/// </summary>
public class InputController : MonoBehaviour
{
    private GameController game;
    private GridController grid;

    public Player player;
    private Ammo ammo;

    void Start()
    {
        // GameController and GridController are expected on this same GameObject.
        game = GetComponent<GameController>();
        grid = GetComponent<GridController>();
        ammo = player.gameObject.GetComponent<Ammo>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (ammo.CurrentAmmo > 0)
            {
                // Decrement runs first; it only lowers the count, so CurrentBullet is still the
                // type being fired.
                ammo.Decrement();
                grid.ShootFrom(player, ammo.CurrentBullet, true);
                grid.InvokeTickEvent();
            }
            else AudioPlayer.PlaySound("GunEmpty");
        } else 
        if (Input.GetKeyDown(KeyCode.W))
        {
            // Direction codes: W and Up set 0, A and Left 1, S and Down 2, D and Right 3, matching
            // Orientable's Back, Left, Front and Right sprites.
            player.direction = 0;
            player.Orient();
            // Walk returns false when blocked, and then no tick runs, so bumping into something
            // costs no turn.
            if (player.Walk())
            {
                grid.InvokeTickEvent();
            }
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            player.direction = 1;
            player.Orient();
            if (player.Walk())
            {
                grid.InvokeTickEvent();
            }
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            player.direction = 2;
            player.Orient();
            if (player.Walk())
            {
                grid.InvokeTickEvent();
            }
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            player.direction = 3;
            player.Orient();
            if (player.Walk())
            {
                grid.InvokeTickEvent();
            }
        } else if (Input.GetKeyDown(KeyCode.R))
        {
            // Waits a turn without moving.
            grid.InvokeTickEvent();
        }
        else if(Input.GetKeyDown(KeyCode.Q))
        {
            ammo.Cycle(-1);
        }
        else if(Input.GetKeyDown(KeyCode.E))
        {
            ammo.Cycle(1);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            player.direction = 0;
            player.Orient();
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            player.direction = 1;
            player.Orient();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            player.direction = 2;
            player.Orient();
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            player.direction = 3;
            player.Orient();
        } else if(Input.GetKeyDown(KeyCode.Backspace))
        {
            game.Restart();
        } else if(Input.GetKeyDown(KeyCode.Escape))
        {
            game.Exit();
        }
    }
}
