/*
 * Runs the splash screen. An intro animation and a voice clip play, then after eight seconds or a
 * first click, Skip shows the title view and starts its music. A second click plays a start sound
 * and, two seconds later, hides every child and spawns the enter-game prefab. Clips are found by
 * name in audioClips, sound effects are temporary child objects, and music uses this object's
 * AudioSource, which Update fades when PlayMusic asks for a fade.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SplashScreenController : MonoBehaviour
{
    public AudioClip[] audioClips;
    public GameObject audioPrefab;

    [Space(15)]

    [Header("BGM")]
    private bool isFadingBGM = false;
    private float fadeBGMPower = 0;
    private float fadeBGMTimer = 0;
    private AudioClip nextBGM;
    private float bgmVolume = 0.08f;

    [Space(15)]

    [Header("Effect SFX.")]
    private float sfxVolume = 0.09f;

    [Space(15)]

    [Header("Loading")]
    public GameObject enterGamePrefab;

    [Space(15)]

    [Header("Components")]
    public GameObject[] gameObjects;
    public Animator[] animators;

    [Space(15)]

    [Header("Variables")]
    public bool isSkip;
    private bool isFinish;

    void Start()
    {
        animators[0].SetInteger("key", 0);
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// After each wait, isSkip is checked so that a click which already called Skip does not make
    /// the coroutine run it a second time; 3 s plus 5 s means an untouched screen skips itself
    /// after 8 s.
    /// </summary>
    IEnumerator StartGame()
    {
        animators[0].SetInteger("key", 1);
        yield return new WaitForSeconds(3f);
        if (isSkip)
        {
            yield break;
        }

        PlaySoundEffect("RalneVo");
        yield return new WaitForSeconds(5f);
        if (isSkip)
        {
            yield break;
        }
        Skip();
    }

    void Update()
    {
        // The fade lasts at most fadeBGMTimer seconds (4 from PlayMusic). The volume falls by
        // fadeBGMPower per second until it reaches 0, then the new clip is swapped in and played,
        // and because clip now equals nextBGM the volume rises back to bgmVolume; e.g. power 0.04
        // from 0.08 takes about 2 s down and 2 s up. If the timer runs out first, the new clip is
        // forced in at full bgmVolume.
        if (isFadingBGM)
        {
            fadeBGMTimer -= Time.deltaTime;
            if (fadeBGMTimer <= 0)
            {
                isFadingBGM = false;
                gameObject.GetComponent<AudioSource>().clip = nextBGM;
                gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                gameObject.GetComponent<AudioSource>().Play();
            }
            else
            {
                if (GetComponent<AudioSource>().clip != nextBGM)
                {
                    gameObject.GetComponent<AudioSource>().volume -= fadeBGMPower * Time.deltaTime;
                    if (gameObject.GetComponent<AudioSource>().volume <= 0)
                    {
                        gameObject.GetComponent<AudioSource>().clip = nextBGM;
                        gameObject.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    gameObject.GetComponent<AudioSource>().volume += fadeBGMPower * Time.deltaTime;
                    if (gameObject.GetComponent<AudioSource>().volume >= bgmVolume)
                    {
                        gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                        isFadingBGM = false;
                    }
                }

            }
        }

        // Once the enter-game click is taken, further clicks are ignored, while the music fade
        // above keeps running.
        if (isFinish)
        {
            return;
        }

        if (isSkip)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isFinish = true;
                StartCoroutine(EnterGame());
            }
        }

        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                Skip();
            }
        }
    }

    IEnumerator EnterGame()
    {
        gameObjects[5].SetActive(true);
        PlaySoundEffect("PressStartGame");
        yield return new WaitForSeconds(2f);
        // This also deactivates any sound-effect objects still parented here, since
        // PlaySoundEffect spawns them as children.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }

        Instantiate(enterGamePrefab);
    }

    public void Skip()
    {
        animators[0].enabled = false;
        gameObjects[0].SetActive(false);
        gameObjects[1].SetActive(false);
        gameObjects[2].SetActive(true);
        gameObjects[3].SetActive(true);
        isSkip = true;
        gameObjects[4].GetComponent<Image>().color = HexColorToColor("#525252");
        PlayMusic("SplashScreen", false, 0);
    }

    public void PlaySoundEffect(string name)
    {
        AudioClip audioClip = null;
        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                audioClip = audioClips[i];
                break;
            }
        }

        if (audioClip != null)
        {
            // Only the first clip with a matching name plays, and an unknown name plays nothing;
            // the spawned object is destroyed one second after the clip length.
            GameObject audioObject = Instantiate(audioPrefab, transform);
            audioObject.GetComponent<AudioSource>().clip = audioClip;
            audioObject.GetComponent<AudioSource>().volume = sfxVolume;
            audioObject.GetComponent<AudioSource>().Play();
            Destroy(audioObject, audioObject.GetComponent<AudioSource>().clip.length + 1);
        }
    }

    public void PlayMusic(string name, bool isFade, float fadePower)
    {
        AudioClip audioClip = null;
        for (int i = 0; i < audioClips.Length; i++)
        {
            if (audioClips[i].name == name)
            {
                audioClip = audioClips[i];
                break;
            }
        }

        if (audioClip != null)
        {
            nextBGM = audioClip;
            if (!isFade)
            {
                gameObject.GetComponent<AudioSource>().clip = nextBGM;
                gameObject.GetComponent<AudioSource>().volume = bgmVolume;
                gameObject.GetComponent<AudioSource>().Play();
            }

            // Without a fade the clip switches at once and isFadingBGM ends up false; an unknown
            // name also stops any fade in progress and leaves the current music playing.
            this.fadeBGMTimer = 4;
            isFadingBGM = isFade;
            fadeBGMPower = fadePower;
        }
        else
        {
            isFadingBGM = false;
        }
    }

    public Color HexColorToColor(string hexColor)
    {
        var color = new Color();
        ColorUtility.TryParseHtmlString(hexColor, out color);
        return color;
    }
}
