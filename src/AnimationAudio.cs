/*
 * Plays the intro clip once at Start through the AudioSource fetched from this GameObject in
 * Awake.
 */
using UnityEngine;

public class AnimationAudio : MonoBehaviour
{
    [SerializeField]
    private AudioClip introSound;

    public AudioSource source;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    private void Start()
    {
        source.PlayOneShot(introSound);
    }
}
