/*
 * Copies the inspector win and lose clips into static fields, which outlive this scene. StartGame
 * and Minigames load fixed scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScript : MonoBehaviour
{
    /// <summary>
    /// These stay null until a StartScript's Start has run.
    /// </summary>
    public static AudioClip audioStaticWin;
    public static AudioClip audioStaticLose;
    public AudioClip audioWin;
    public AudioClip audioLose;
    // Start is called before the first frame update
    void Start()
    {
        audioStaticWin = audioWin;
        audioStaticLose = audioLose;
    }

    public void StartGame()
    {
        SceneManager.LoadScene("swiat1");
    }
    public void Minigames()
    {
        SceneManager.LoadScene("minigames");
    }
}
