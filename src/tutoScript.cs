/*
 * Runs tutorial behaviour that depends on this object's name. PLATAFORMA1 and PLATAFORMA3 glide to
 * fixed points once the player touches them, and PLATAFORMA1 also starts poison1 on the robot
 * sound system. The "sign" object acts only while "spawner" is 1: it plays audio1 after 11 seconds
 * with no kills and audio2 once the kill count reaches 1. Both lower the "sound" music while they
 * play.
 */
using UnityEngine;
using System.Collections;

public class tutoScript : MonoBehaviour
{
    public GameObject soundSystem;
    private Vector3 velocity = Vector3.zero;
    private AudioSource mainMusic;
    public AudioSource audio1;
    public AudioSource audio2;
    private bool foi;
    private bool subiu;
    private bool jaTocou2;
    GameObject spawner;
    float timer;
    GameObject killCount;
    private Animator anim;

    /// <summary>
    /// Destination of PLATAFORMA1; PLATAFORMA3's destination is written inline in Update.
    /// </summary>
    private Vector3 target = new Vector3(64.28f, -2.25f, 0f);
    /// <summary>
    /// True while audio1 plays, so tuto2 is not started over it.
    /// </summary>
    private bool tocando;
    private bool subiu2;

    void Start ()
    {
        anim = GetComponent<Animator>();
        killCount = GameObject.Find("killCount");
        mainMusic = GameObject.Find("sound").GetComponent<AudioSource>();
        this.spawner = GameObject.Find("spawner");
    }
    	
    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.transform.tag == "player" && !subiu && gameObject.name == "PLATAFORMA1")
        {
            subiu = true;
            // The coroutine is started by its name string on the robotSoundSystem component, so
            // renaming poison1 breaks this call only at run time.
            soundSystem.GetComponent<robotSoundSystem>().StartCoroutine("poison1");
        }

        if (obj.transform.tag == "player" && !subiu2 && gameObject.name == "PLATAFORMA3")
        {
            subiu2 = true;
        }

    }


	void Update ()
    {   
       // jaTocou2 keeps the second tutorial line to one play per load.
       if ( !jaTocou2 && !tocando &&  killCount.GetComponent<deathCount>().count == 1 && gameObject.name == "sign" && PlayerPrefs.GetInt("spawner") == 1)
       {
            StartCoroutine(tuto2());
            jaTocou2 = true;
       }

        // The timer counts from load on every object, but only "sign" reads it.
        timer += Time.deltaTime;

        // tuto sets foi before its first yield, which blocks a second start in the next frame.
        if (timer >= 11f && killCount.GetComponent<deathCount>().count == 0 && !foi && gameObject.name == "sign" && PlayerPrefs.GetInt("spawner") == 1)
        {
            StartCoroutine(tuto());
        }

        if (subiu)
        {
            // SmoothDamp with a one-second smooth time needs the same velocity reference every
            // frame to ease in without overshooting.
            transform.position = Vector3.SmoothDamp(transform.position, target, ref velocity, 1.0f);
        }

        if (subiu2)
        {
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(182.026f, -0.12f, 0f), ref velocity, 1.0f);
        }

    }

    IEnumerator tuto()
    {
        tocando = true;
        foi = true;
        float time = audio1.clip.length;
        mainMusic.volume = 0.025f;
        audio1.Play();
        yield return new WaitForSeconds(time);
       
        // The animator's "sign" flag is set only after audio1 has finished playing.
        anim.SetBool("sign", true);
        mainMusic.volume = 0.1f;

        tocando = false;
    }

    IEnumerator tuto2()
    {
       if (!tocando)
        {
            float time = audio2.clip.length;
            mainMusic.volume = 0.025f;
            audio2.Play();
            yield return new WaitForSeconds(time);
            mainMusic.volume = 0.1f;
        }
        
    }
}
