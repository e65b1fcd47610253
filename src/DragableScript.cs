using UnityEngine;

/// <summary>
/// A sound option the player drags. win marks the correct option for the current stage.
/// </summary>
public class DragableScript : MonoBehaviour
{
    [SerializeField] private Sprite pressedSprite;
    [SerializeField] private Sprite unpressedSprite;
    [SerializeField] public bool win;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called on release. Only the winning option reports, via the object named MinigameManager.
    /// </summary>
    public void Callback()
    {
        if (win)
        {
            print("win");
            GameObject.Find("MinigameManager").GetComponent<MinigameManager>().Win();
        }
    }

    public void Press()
    {
        GetComponent<SpriteRenderer>().sprite = pressedSprite;
    }
    public void Unpress()
    {
        GetComponent<SpriteRenderer>().sprite = unpressedSprite;
    }
}
