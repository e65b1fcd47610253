/*
 * Holds des, the index of this item's correct entry in Dragger.baskets.
 */
using UnityEngine;

public class Draggable : MonoBehaviour
{
    public int des;
}
