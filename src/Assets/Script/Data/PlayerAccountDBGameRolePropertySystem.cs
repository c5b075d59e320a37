/*
 * Declares a class with no fields or behavior beyond a parameterless constructor.
 */
using UnityEngine;

public class PlayerAccountDBGameRolePropertySystem
{
    public PlayerAccountDBGameRolePropertySystem()
    {

    }
}
