/*
 * Pairs a PlayableDirector with the ID that PlayableDirectorBO matches commands against.
 */
using System;
using UnityEngine.Playables;

[Serializable]
public class AnimPlayableInfo
{
    public PlayableDirector Cur_PlayableDirector;
    public int ID = 12;
}
