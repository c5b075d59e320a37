/*
 * Plays sound effects from ClipLst on the attached AudioSource, reached through the static
 * Instence.
 */
using UnityEngine;

public class VoiceContorller : MonoBehaviour {

    //单例
    public static VoiceContorller Instence;

    //音效列表
    public AudioClip[] ClipLst; 

    private AudioSource m_audioSource;

	// Use this for initialization
	void Awake () {
        Instence = this;

      
	}

    void Start()
    {
        m_audioSource = GetComponent<AudioSource>();
    }

    //音效
    public void PlayAudioClip(int index)
    {
        // An index at or past the end is ignored. Assigning a new clip and playing it replaces
        // whatever this source was playing.
        if (ClipLst != null && index < ClipLst.Length)
        {
            m_audioSource.clip = ClipLst[index];
            m_audioSource.Play();
        }
    }
}
