using UnityEngine;
using UnityEngine.SceneManagement;


public class NextScene : MonoBehaviour
{
    public string nextScene;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fires while Space is held. nextScene must be a scene in the build.
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene(nextScene);
        }
    }
}
