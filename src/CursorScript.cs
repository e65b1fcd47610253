/*
 * Makes this object act as the mouse cursor and lets it drag whatever trigger collider it is
 * touching. The trigger callbacks store the touched collider in coll, and Update uses it. A press
 * grabs that object and plays its AudioSource. The object follows the cursor while held. On
 * release, DragableScript.Callback runs and the object snaps back to where it was grabbed.
 */
using UnityEngine;

public class CursorScript : MonoBehaviour
{
    private GameObject draggingObject;
    private Vector3 savedStartPosition;
    private GuessAnimalScript animalScript;
    private Collider2D coll;

    void Start()
    {
        Cursor.visible = false;
    }
    void Update()
    {
        // Using the camera's absolute z as depth projects the pointer onto the world z = 0 plane
        // for a camera looking down the z axis; z is then forced to 0.
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Mathf.Abs(Camera.main.transform.position.z)));
        pos.z = 0;
        gameObject.transform.position = pos;
        if (draggingObject != null)
        {
            draggingObject.transform.position = transform.position;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (draggingObject != null)
            {
                DragableScript drag = draggingObject.GetComponent<DragableScript>();
                if (drag != null)
                {
                    drag.Callback();
                }
                if (animalScript != null && drag.win)
                {
                    print("win");
                }
                // The object returns to its start position on every release, whether or not
                // Callback reported a win.
                draggingObject.transform.position = savedStartPosition;
                draggingObject = null;
                // Clearing coll means the next press needs a fresh OnTriggerStay2D before anything
                // can be grabbed.
                coll = null;
            }
        }
        if (Input.GetMouseButtonDown(0) && coll != null)
        {
            draggingObject = coll.gameObject;
            savedStartPosition = coll.gameObject.transform.position;
            draggingObject.GetComponent<AudioSource>().Play();
        }

    }
    /// <summary>
    /// When several colliders overlap, whichever reports last in the frame becomes the grab target.
    /// </summary>
    void OnTriggerStay2D(Collider2D collid)
    {
        animalScript = collid.gameObject.GetComponent<GuessAnimalScript>();
        coll = collid;
    }
    /// <summary>
    /// Both fields are cleared whichever collider left, even if another one is still overlapping.
    /// </summary>
    void OnTriggerExit2D()
    {
        animalScript = null;
        coll = null;
    }
}
