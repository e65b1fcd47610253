using UnityEngine;

/// <summary>
/// Has no logic. CursorScript only checks whether a touched object has it.
/// </summary>
public class GuessAnimalScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
