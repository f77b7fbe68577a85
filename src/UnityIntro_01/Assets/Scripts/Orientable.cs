using UnityEngine;

/// <summary>
/// Shows one of four sprites for a facing: 0 Back, 1 Left, 2 Front, 3 Right; any other value leaves
/// the sprite as it is.
/// </summary>
public class Orientable : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public Sprite Back;
    public Sprite Left;
    public Sprite Front;
    public Sprite Right;

    private void Awake()
    {
        // Fetched in Awake so Orient already works when other objects call it from their Start.
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void Orient(int direction)
    {
        switch(direction)
        {
            case 0:
                spriteRenderer.sprite = Back;
                break;
            case 1:
                spriteRenderer.sprite = Left;
                break;
            case 2:
                spriteRenderer.sprite = Front;
                break;
            case 3:
                spriteRenderer.sprite = Right;
                break;
        }
    }

}
