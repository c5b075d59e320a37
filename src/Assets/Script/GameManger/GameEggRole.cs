/*
 * Holds a ring slot's EggId, read by RaysicsRay, and the Animator that Awake fetches and
 * GameController plays.
 */
using UnityEngine;
using NSFightEnum;

public class GameEggRole : MonoBehaviour {
    [Tooltip("成功点击次数")]
    public int SusscesClikCount ;
    [Tooltip("EggId")]
    public int EggId;
    [Tooltip("精灵Animator")]
    public Animator m_Animator;
	void Awake () {
        m_Animator = GetComponent<Animator>();
    }
}
