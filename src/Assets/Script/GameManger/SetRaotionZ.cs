/*
 * Turns each transform in Egglst around Z in steps of 360/44, about 8.18 degrees.
 */
using UnityEngine;

public class SetRaotionZ : MonoBehaviour 
{
    public Transform[] Egglst;

	void Start () 
    {
        SetEngle();
	}
	
	void Update () {
	
	}
    void SetEngle()
    {
        float engle = 360f / 44f;
        for (int i = 0; i < Egglst.Length; i++)
        {
            Egglst[i].localEulerAngles = new Vector3(0, 0, engle*(i+1));
            // From index 10 onward one step is skipped: index 9 sits at 10 steps (81.8 degrees),
            // index 10 at 12 (98.2 degrees).
            if(i>=10)
            {
                Egglst[i].localEulerAngles = new Vector3(0, 0, engle * (i+2));
            }
        }
    }
}
