using UnityEngine;

/// <summary>
/// Sits on the object named Manager. Dragger counts each sorted item here.
/// </summary>
public class Manager : MonoBehaviour
{
    public int itemCounter;
}
