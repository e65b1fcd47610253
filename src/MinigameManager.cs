/*
 * Runs rounds of a match-the-sound game. Three scene objects named Sound1, Sound2 and Sound3 are
 * looked up by name, and one chosen at random is marked as the winner. A random sprite is shown on
 * GuessObject. The sound at the same index goes to the winning object's AudioSource, so sprites
 * and sounds are paired by index. Win counts down numberOfRepeats and starts a new round until it
 * reaches zero.
 */
using UnityEngine;

public class MinigameManager : MonoBehaviour
{
    private struct  Question
    {
        private Sprite animal;
        private GameObject sound1;
        private GameObject sound2;
        private GameObject sound3;
        public Question(Sprite animal,GameObject sound1,GameObject sound2,GameObject sound3)
        {
            this.animal = animal;
            this.sound1 = sound1;
            this.sound2 = sound2;
            this.sound3 = sound3;
        }
    }

    [SerializeField] private Sprite[] sprites;
    [SerializeField] private AudioClip[] sounds;
    [SerializeField] private string nextScene;
    [SerializeField] private int numberOfRepeats = 10;
    
    void Start()
    {
        NextStage();
    }

    public void NextStage()
    {
        GameObject[] soundobject = new GameObject[3];
        GameObject sound1 = GameObject.Find("Sound1");
        GameObject sound2 = GameObject.Find("Sound2");
        GameObject sound3 = GameObject.Find("Sound3");
        soundobject[0] = sound1;
        soundobject[1] = sound2;
        soundobject[2] = sound3;
        // The integer overload excludes the maximum, so rand is 0, 1 or 2 and the printed value is
        // 1 to 3.
        int rand = UnityEngine.Random.Range(0, 3);
        print(rand+1);
        sound1.GetComponent<DragableScript>().win = rand == 0;
        sound2.GetComponent<DragableScript>().win = rand == 1;
        sound3.GetComponent<DragableScript>().win = rand == 2;
        int imgRand = UnityEngine.Random.Range(0, sprites.Length);
        GameObject guessObject = GameObject.Find("GuessObject");
        guessObject.GetComponent<SpriteRenderer>().sprite = sprites[imgRand];
        // Only the winning object's clip changes; the other two keep whatever clip they already
        // had.
        soundobject[rand].GetComponent<AudioSource>().clip = sounds[imgRand];
    }

    public void Win()
    {
        // With the default 10, the first nine wins each start a new round; the tenth brings the
        // count to 0 and only prints nextScene.
        numberOfRepeats--;
        if (numberOfRepeats > 0)
        {
            print("dobrze");
            NextStage();
        }
        else
        {
            print(nextScene);
        }
    }
}
