/*
 * Component whose Start does nothing.
 */
using UnityEngine;

public class Test_Pos : MonoBehaviour 
{
	void Start ()
    {
	
	}
}
