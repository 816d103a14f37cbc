/*
 * Keeps one persistent sound manager that plays audio through child AudioSources by position:
 * child 0 for music, child 2 for button clicks and child 3 for level fail or complete clips. The
 * slider handlers apply master and music volume and save them to PlayerPrefs. The set_ methods
 * apply a given value and move the slider to match without saving.
 */
using UnityEngine;
using UnityEngine.UI;




public class SoundManager_Script : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static SoundManager_Script _instance;
    public Slider volumeSilder,musicSilder;

    public AudioClip mmSound,gpSound,buttonClick,levelFail,levelComplete;

    void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }

    public void changeVolume()
    {
        // AudioListener.volume scales all audio in the game, not only this object's sources.
        AudioListener.volume = volumeSilder.value;
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
    }

    public void changeMusic_Vol()
    {
        this.transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
        PlayerPrefs.SetFloat("savedMusicVolume",musicSilder.value);
    }

    public void set_AudioListinerVolume(float volume)
    {
        AudioListener.volume = volume;
        volumeSilder.value = volume;
    }

    public void set_AudioListinerMusic(float volume)
    {
        this.transform.GetChild(0).GetComponent<AudioSource>().volume = volume;
        musicSilder.value = volume;
    }
    public void playMusic_Sound(AudioClip clip)
    {
        this.transform.GetChild(0).GetComponent<AudioSource>().clip = clip;
        this.transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void gp_Sound_Stop()
    {
        this.transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Play after Stop starts the current clip again from its beginning.
    /// </summary>
    public void gp_Sound_Resume()
    {
        this.transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void buttonClickSound()
    {
        // Sets the clip on every click, so whatever clip child 2 holds is replaced by buttonClick.
        this.transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        this.transform.GetChild(2).GetComponent<AudioSource>().Play();
    }

    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        this.transform.GetChild(3).GetComponent<AudioSource>().clip = clip;
        this.transform.GetChild(3).GetComponent<AudioSource>().Play();
    }
    public void Stop_levelFail_Or_CompleteSound()
    {
        this.transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }

}
