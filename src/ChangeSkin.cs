/*
 * Gives a zombie model a random look at start. It picks one head, body and leg renderer by index,
 * and only when canChange is set does it activate the chosen ones and deactivate the rest.
 */
using UnityEngine;

public class ChangeSkin : MonoBehaviour
{
    //parent reference here
    public MadZombie parentRef;

    public int headId;
    public int bodyId;
    public int legId;
    /// <summary>
    /// When false, the IDs are still rolled but every renderer keeps its state.
    /// </summary>
    public bool canChange = false;

    public SkinnedMeshRenderer[] Head;
    public SkinnedMeshRenderer[] Body;
    public SkinnedMeshRenderer[] Leg;

    // Use this for initialization
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so each ID falls in 0..Length-1. For
        // an empty array the ID is 0, and the matching loop does not run.
        headId = Random.Range(0, Head.Length);
        bodyId = Random.Range(0, Body.Length);
        legId = Random.Range(0, Leg.Length);

        if (canChange)
        {
            //random head change
            for (int i = 0; i < Head.Length; i++)
            {
                if (i == headId)
                {
                    Head[i].gameObject.SetActive(true);
                }
                else
                    Head[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Body.Length; i++)
            {
                if (i == bodyId)
                {
                    Body[i].gameObject.SetActive(true);
                }
                else
                    Body[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Leg.Length; i++)
            {
                if (i == legId)
                {
                    Leg[i].gameObject.SetActive(true);
                }
                else
                    Leg[i].gameObject.SetActive(false);
            }
        }//ending of can change bool

    }



}
