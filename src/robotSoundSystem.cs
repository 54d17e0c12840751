/*
 * Plays robot voice clips over the background music on the object named "sound", lowering its
 * volume to 0.025 while a clip plays and raising it afterward. Start reads the PlayerPrefs
 * "spawner" value: at 0 or 1 it plays an opening line once, and at 2 or more it sets canGo so that
 * Update schedules random lines. canGo is the gate: Update clears it when it schedules a line, and
 * newSpeech or poison1 set it again when they finish. returnPlease and DoNotGo clear it and stop
 * the pending random line before playing their own clip.
 */
using UnityEngine;
using System.Collections;

public class robotSoundSystem : MonoBehaviour
{

    private AudioSource mainMusic;
    public AudioSource[] speechsUnicos;
    public AudioSource[] speechs;

    private int speechAntigo;
    public bool canGo;

    private int speech;
    private int seconds;
    private Coroutine speechRoutine;

    void Start ()
    {
        mainMusic = GameObject.Find("sound").GetComponent<AudioSource>();

        if (PlayerPrefs.GetInt("spawner") == 1 || PlayerPrefs.GetInt("spawner") == 0)
        {
            StartCoroutine(initialSpeech());

        }

        else if (PlayerPrefs.GetInt("spawner")>= 2)
        {
            canGo = true;
        }
    }

    void Update ()
    {
        if (canGo && PlayerPrefs.GetInt("spawner") >= 2)        
        {
            canGo = false;

            speechAntigo = speech;

            // Integer Random.Range excludes its maximum, so this picks 0 to 16 and speechs needs
            // at least 17 entries; one reroll makes a repeat of the previous line less likely but
            // still possible.
            speech = Random.Range(0, 17);
            if (speech == speechAntigo)
                speech = Random.Range(0, 17);
            // The delay before the next line is a whole number from 25 to 39 seconds.
            seconds = Random.Range(25, 40);

            // Kept so that returnPlease and DoNotGo can stop a line that is still waiting to play.
            speechRoutine = StartCoroutine(newSpeech(speech, seconds));
        }
    }

    IEnumerator newSpeech(int speech, int seconds)
    {

        yield return new WaitForSeconds(seconds);

        // Waiting for the clip's length keeps the music lowered until the voice has finished.
        float time = speechs[speech].clip.length;
        mainMusic.volume = 0.025f;
        speechs[speech].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.1f;

        canGo = true;
    }

   

    IEnumerator initialSpeech()
    {
        yield return new WaitForSeconds(1);

        float time = speechsUnicos[0].clip.length;
        mainMusic.volume = 0.025f;
        speechsUnicos[0].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.11f;

    }

    public IEnumerator spawn2Speech()
    {

        float time = speechsUnicos[1].clip.length;
        mainMusic.volume = 0.025f;
        speechsUnicos[1].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.1f;
    }

    /// <summary>
    /// Setting canGo at the end only restarts the random cycle when "spawner" is 2 or more, because
    /// Update checks both.
    /// </summary>
    public IEnumerator poison1()
    {
        yield return new WaitForSeconds(2);

        float time = speechsUnicos[2].clip.length;
        mainMusic.volume = 0.025f;
        speechsUnicos[2].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.1f;

        canGo = true;
    }

    /// <summary>
    /// This stops the pending random line and leaves canGo false, so the random cycle stays off
    /// after this clip until something else sets canGo.
    /// </summary>
    public IEnumerator returnPlease()
    {
        canGo = false;
        if (speechRoutine != null)
            StopCoroutine(speechRoutine);

        yield return new WaitForSeconds(2);

        float time = speechsUnicos[3].clip.length;
        mainMusic.volume = 0.025f;
        speechsUnicos[3].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.1f;
    }

    public IEnumerator DoNotGo()
    {
        canGo = false;
        if (speechRoutine != null)
            StopCoroutine(speechRoutine);

        yield return new WaitForSeconds(2);

        float time = speechsUnicos[4].clip.length;
        mainMusic.volume = 0.025f;
        speechsUnicos[4].Play();
        yield return new WaitForSeconds(time);
        mainMusic.volume = 0.1f;
    }
}
