/*
 * Runs a sort-into-baskets drag game. A press picks the first "Drag"-tagged collider under the
 * pointer. The item then follows the pointer. On release, the first "Basket" collider under the
 * pointer decides the outcome. The matching basket destroys the item, counts it in
 * Manager.itemCounter and plays winSound. A wrong basket sends it back with loseSound. No basket
 * sends it back silently.
 */
using UnityEngine;

public class Dragger : MonoBehaviour
{
    public Transform dragg;

    public Vector3 originalPosition;
    int des;

    public AudioClip winSound;
    public AudioClip loseSound;

    public GameObject[] baskets;

    void Update()
    {
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (dragg == null)
        {
            if (Input.GetKeyDown("mouse 0"))
            {
                Collider2D[] colliders = Physics2D.OverlapPointAll(mousePosition);

                foreach (Collider2D coll in colliders)
                {
                    if (coll.gameObject.tag == "Drag")
                    {
                        dragg = coll.transform;
                        originalPosition = dragg.position;
                        // Every "Drag"-tagged object needs a Draggable component, and its des must
                        // be a valid index into baskets.
                        des = dragg.GetComponent<Draggable>().des;
                        break;
                    }
                }
            }
        }
        else
        {
            dragg.position = mousePosition;

            if (Input.GetKeyUp("mouse 0"))
            {
                Collider2D[] colliders = Physics2D.OverlapPointAll(mousePosition);

                foreach (Collider2D coll in colliders)
                {
                    if (coll.gameObject.tag == "Basket")
                    {
                        // Only the basket at index des counts; for example, des 2 accepts only
                        // baskets[2].
                        if (coll.gameObject == baskets[des])
                        {
                            Destroy(dragg.gameObject);
                            GameObject.Find("Manager").GetComponent<Manager>().itemCounter ++;
                            dragg = null;
                            AudioSource.PlayClipAtPoint(winSound, transform.position);
                        }
                        else
                        {
                            dragg.position = originalPosition;
                            dragg = null;
                            AudioSource.PlayClipAtPoint(loseSound, transform.position);
                        }
                        break;
                    }
                }
                // dragg is still set only when no "Basket" was under the pointer, because both
                // basket branches clear it.
                if (dragg != null)
                {
                    dragg.position = originalPosition;
                    dragg = null;
                }
            }
        }
    }
}
