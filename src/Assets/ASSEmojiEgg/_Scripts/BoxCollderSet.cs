using UnityEngine;

public class BoxCollderSet : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; nothing in this class changes it.
    /// </summary>
    public int BoxId;
    // Use this for initialization
    void Start()
    {

    }
}
