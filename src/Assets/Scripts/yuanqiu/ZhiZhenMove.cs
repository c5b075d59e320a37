/*
 * Turns the pointer leaving an egg's trigger into a loss. Unless the collider is tagged PrefactBox
 * or the player has already clicked, the egg becomes GameController's CurrentTarget. GameLose then
 * receives its GameEggRole id plus one when IsRight, or minus one otherwise.
 */
using UnityEngine;

public class ZhiZhenMove : MonoBehaviour {


    public GameController gameController;

	// Use this for initialization
	void Start () {
        gameController = GameController.Instence;
	}

    private void OnTriggerEnter(Collider other)
    {

    }


    private void OnTriggerExit(Collider other)
    {
        if (other.tag != "PrefactBox")
        {

            if (!gameController.IsClickCast)
            {


                gameController.CurrentTarget = other.gameObject;

                if (gameController.IsRight)
                {
                    gameController.GameLose(other.GetComponent<GameEggRole>().EggId + 1);
                }
                else
                {
                    gameController.GameLose(other.GetComponent<GameEggRole>().EggId - 1);
                }
            }
        }
    }
}
