/*
 * Starts the background music on load. It then plays the death clip if PlayerController.alive is
 * false, or the win clip if won is set. Both clips share one sfx source, so when both flags hold,
 * the win clip replaces the death clip.
 */
using UnityEngine;
   
public class SoundsManager : MonoBehaviour
{
    [Header("Sources")]
    [SerializeField]
    private AudioSource musicSource;
    [SerializeField]
    private AudioSource sfxSource;

    [Header("Audio Clips")]
    [SerializeField]
    private AudioClip   backgroundMusic;
    [SerializeField]
    private AudioClip   deathSound;
    [SerializeField]
    private AudioClip   winSound;

    private void Start()
    {
        musicSource.clip = backgroundMusic;
        musicSource.Play();
        
        if (!PlayerController.alive)
        {
            sfxSource.clip = deathSound;
            sfxSource.Play();
        }

        if(PlayerController.won)
        {
            sfxSource.clip = winSound;
            sfxSource.Play();
        }
    }
}
