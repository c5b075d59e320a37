/*
 * Plays one clip from ClipLst on this object's AudioSource through a static instance set in Start;
 * a null list or an index past the array end is ignored.
 */
using UnityEngine;

public class ChichenFigthCilp : MonoBehaviour
{
    public static ChichenFigthCilp Instence;
    public AudioClip[] ClipLst;
    private AudioSource m_audioSource;
    void Start()
    {
        Instence = this;
        m_audioSource = GetComponent<AudioSource>();
    }

    public void PlayAudioClip(int index)
    {
        if (ClipLst != null && index < ClipLst.Length)
        {
            m_audioSource.clip = ClipLst[index];
            m_audioSource.Play();
        }
    }
}
