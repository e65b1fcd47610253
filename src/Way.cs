/*
 * Runs a trace-the-path minigame driven by the onTheWay flag. A press on a "Start" collider begins
 * an attempt. While the button is held, the pointer must stay over a "Sciezka" collider every
 * frame or the attempt fails. Reaching "End" loads nextLevel, and releasing the button fails. fail
 * only clears the flag, so the player must press on "Start" again. Escape returns to the
 * "minigames" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Way : MonoBehaviour
{

    public string nextLevel;
    bool onTheWay = false;
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("minigames");
        }
        if (!onTheWay)
        {
            if (Input.GetKeyDown("mouse 0"))
            {
                Collider2D[] colliders = Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                foreach (Collider2D coll in colliders)
                {
                    if (coll.tag == "Start")
                    {
                        print("start");
                        onTheWay = true;
                        break;
                    }
                }
            }
        }
        else
        {
            // Release is checked first, so letting go fails even while the pointer is over the
            // path.
            if (Input.GetKeyUp("mouse 0"))
            {
                fail();
            }
            else {
                // finish returns as soon as "End" is seen, so reaching it succeeds even with no
                // path collider under the pointer.
                Collider2D[] colliders = Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                bool isIn = false;
                foreach (Collider2D coll in colliders)
                {
                    if (coll.tag == "End")
                    {
                        finish();
                        return;
                    }
                    if (coll.tag == "Sciezka")
                    {
                        isIn = true;
                    }
                }
                if (!isIn)
                {
                    fail();
                }
            }
        }
    }

    void finish()
    {
            SceneManager.LoadScene(nextLevel);
            print("finish");
            onTheWay = false;
    }

    void fail()
    {
        print("fail");
        onTheWay = false;
    }
}
