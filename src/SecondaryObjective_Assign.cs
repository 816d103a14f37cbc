/*
 * Holds a list of objective strings and an index into it, with no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;


public class SecondaryObjective_Assign : MonoBehaviour
{
    public string[] objectives;
    public int indexNum;
}
