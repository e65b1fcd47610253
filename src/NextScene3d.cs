/*
 * Loads the scene named by nextScene when this object's 3D trigger meets a collider tagged
 * "Koniec".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextScene3d : MonoBehaviour
{

    public string nextScene;
    void OnTriggerEnter (Collider coll)
    {
        if (coll.gameObject.tag == "Koniec")
        {
            print("next scene");
            SceneManager.LoadScene(nextScene);
        }
    }
}
