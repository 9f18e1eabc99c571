/*
 * Offers public methods that each play one assigned clip as a one-shot on this GameObject's
 * AudioSource, plus one that loads a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundBoard : MonoBehaviour
{
    public AudioSource source;

    public AudioClip buttonInPressSound;
    public AudioClip buttonOutPressSound;
    public AudioClip winSound;
    public AudioClip looseSound;

    private void Awake()
    {
        // Overwrites any Inspector-assigned source, so an AudioSource must sit on this same
        // GameObject or every play method fails.
        this.source = GetComponent<AudioSource>();
    }

    public void PlayButtonInPressSound()
    {
        source.PlayOneShot(this.buttonInPressSound);
    }

    public void PlayButtonOutPressSound()
    {
        source.PlayOneShot(this.buttonOutPressSound);
    }

    public void PlayWinSound()
    {
        source.PlayOneShot(this.winSound);
    }

    public void PlayLoseSound()
    {
        source.PlayOneShot(this.looseSound);
    }

    public void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
