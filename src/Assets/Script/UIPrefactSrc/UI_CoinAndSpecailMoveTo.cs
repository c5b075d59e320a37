/*
 * Moves a spawned coin toward the controller's AllCoinTrans and destroys it on arrival.
 */
using UnityEngine;
using System;

public class UI_CoinAndSpecailMoveTo : MonoBehaviour
{

    public Transform Target;
    public int speed = 5;
    public bool IsCoin = true;
    public bool IsCanMove = false;
    public Animator m_animator;
    private void Start()
    {
        // Range with ints excludes the top, so speed is 5 to 12 units per second.
        speed = UnityEngine.Random.Range(5, 13);

        Target = GameController.Instence.AllCoinTrans;
        // Movement waits 0.5 s; WaitAnimator then stops the animator so it no longer drives the
        // transform.
        Invoke("WaitAnimator", 0.5f);

    }
    private void Update()
    {
        if (GameController.Instence && Target&&IsCanMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.position, speed * Time.deltaTime);
            // Within 0.2 units counts as arrived.
            if (Vector3.Distance(transform.position, Target.position) <= .2f)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void WaitAnimator()
    {
        IsCanMove = true;
        m_animator.enabled = false;
    }
}
