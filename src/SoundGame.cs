/*
 * Plays an animal-sound quiz. Start picks three distinct animals for the slots a1, a2 and a3,
 * chooses one of them as correct, and shows its sprite. Pressing on a "Drag"-tagged object named
 * after a slot plays that slot's clip. Dropping it on an "End" collider loads nextLevel if it is
 * the correct animal; otherwise loseSound plays. Escape loads backLevel. animals needs at least
 * three entries, or the loops in Start can never finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundGame : MonoBehaviour
{
    [System.Serializable]
    public struct Animal
    {
        public Sprite sprite;
        public AudioClip clip;
    }

    /// <summary>
    /// Start plays winSound whenever this is false and then sets it false; being static, it keeps
    /// its value across scene loads.
    /// </summary>
    public static bool firstTimePlayed;
    public AudioClip winSound;
    public AudioClip loseSound;
    public string nextLevel;
    public string backLevel;
    public Animal[] animals;
    public SpriteRenderer sr;
    public AudioSource source;
    int a1;
    int a2;
    int a3;
    int correct;
    Transform drag;
    Vector3 original;

    void Start()
    {
        if (!firstTimePlayed)
        {
            AudioSource.PlayClipAtPoint(winSound, transform.position);
        }
        firstTimePlayed = false;
        int l = animals.Length;
        a1 = Random.Range(0, l);
        // Redraws until the index differs from a1; the next loop also avoids a2, so the three
        // slots always hold distinct animals.
        do
        {
            a2 = Random.Range(0, l);
        } while (a1 == a2);
        do
        {
            a3 = Random.Range(0, l);
        } while (a3 == a1 || a3 == a2);
        // correct first holds a slot number, 0 to 2, and is then replaced by that slot's animal
        // index; for example, with a1 = 4, a2 = 0, a3 = 7 and slot 1, correct becomes 0.
        correct = Random.Range(0, 3);
        switch (correct)
        {
            case 0:
                correct = a1;
                break;
            case 1:
                correct = a2;
                break;
            case 2:
                correct = a3;
                break;
        }
        sr.sprite = animals[correct].sprite;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(backLevel);
        }
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (drag == null)
        {
            if (Input.GetKeyDown("mouse 0"))
            {
                Collider2D[] colliders = Physics2D.OverlapPointAll(mousePos);
                foreach (Collider2D coll in colliders)
                {
                    if (coll.tag == "Drag")
                    {
                        drag = coll.transform;
                        original = drag.position;
                        // The dragged object's name must be exactly "a1", "a2" or "a3" to play a
                        // clip; any other name plays nothing.
                        switch (coll.name)
                        {
                            case "a1":
                                source.PlayOneShot(animals[a1].clip);
                                break;
                            case "a2":
                                source.PlayOneShot(animals[a2].clip);
                                break;
                            case "a3":
                                source.PlayOneShot(animals[a3].clip);
                                break;
                        }
                        break;
                    }
                }
            }
        }
        else {
            drag.position = mousePos;
            if (Input.GetKeyUp("mouse 0"))
            {
                Collider2D[] colliders = Physics2D.OverlapPointAll(mousePos);
                foreach (Collider2D coll in colliders)
                {
                    if (coll.tag == "End")
                    {
                        // If the dragged object's name matches no slot, chose stays 0, which
                        // counts as correct whenever the correct animal index is 0.
                        int chose = 0;
                        switch (drag.name)
                        {
                            case "a1":
                                chose = a1;
                                break;
                            case "a2":
                                chose = a2;
                                break;
                            case "a3":
                                chose = a3;
                                break;
                        }
                        // Animal indices are distinct, so only the slot holding the correct animal
                        // can match.
                        if (chose == correct)
                        {
                            // SceneManager.LoadScene takes effect on a later frame, so the print
                            // still runs and the drag reset below still happens.
                            SceneManager.LoadScene(nextLevel);
                            print("GOOD");
                        }
                        else
                        {
                            print("FAIL");
                            AudioSource.PlayClipAtPoint(loseSound, transform.position);
                        }
                        break;
                    }
                }
                // Neither drop branch clears drag, so the item always snaps back to its start
                // position on release.
                if (drag != null)
                {
                    drag.position = original;
                    drag = null;
                }
            }
        }
    }
}
