/*
 * Holds the prefabs that Player's skill methods instantiate at the player's position.
 */
using UnityEngine;

public class PlayerTools : MonoBehaviour
{
    public GameObject iceTool;
    public GameObject thunderTool;
    public GameObject boxTool;
    public GameObject soul;
}
