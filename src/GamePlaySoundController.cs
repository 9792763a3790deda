/*
 * Creates one AudioSource per sound on this object at Start, gives each its Inspector clip, and
 * exposes them through public fields hidden from the Inspector. Only the traffic loop starts
 * playing here.
 */
using UnityEngine;

public class GamePlaySoundController : MonoBehaviour
{

    [HideInInspector] public AudioSource hitSource;
    public AudioClip hitSourceClip;

    [HideInInspector] public AudioSource CrossSource;
    public AudioClip CrossSourceClip;

    [HideInInspector] public AudioSource HornSource;
    public AudioClip HornClip;

    [HideInInspector] public AudioSource acSource;
    public AudioClip acClip;

    [HideInInspector] public AudioSource indicatorSource;
    public AudioClip indicatorClip;

    [HideInInspector] public AudioSource wiperSource;
    public AudioClip wiperClip;

    [HideInInspector] public AudioSource BgSource;
    public AudioClip BgSourceClip;

    [HideInInspector] public AudioSource TrafficSource;
    public AudioClip TrafficSourceClip;


    // Use this for initialization
    void Start()
    {
        InitSounds();
    }


    void InitSounds()
    {
        // Traffic and background are configured only when a clip is assigned; without one the
        // source is still added but stays empty.
        TrafficSource = this.gameObject.AddComponent<AudioSource>();
        if (TrafficSourceClip)
        {
            TrafficSource.clip = TrafficSourceClip;
            TrafficSource.loop = true;
            TrafficSource.playOnAwake = false;
            // Traffic is the only source started here; the background loop is set up but not
            // played.
            TrafficSource.Play();
        }

        BgSource = this.gameObject.AddComponent<AudioSource>();
        if (BgSourceClip)
        {
            BgSource.clip = BgSourceClip;
            BgSource.loop = true;
            BgSource.playOnAwake = false;
        }

        hitSource = this.gameObject.AddComponent<AudioSource>();
        // The remaining sources get their clip even when it is unassigned; hit, cross and horn
        // keep the default non-looping setting, while ac, indicator and wiper are set to loop once
        // played.
        hitSource.clip = hitSourceClip;

        CrossSource = this.gameObject.AddComponent<AudioSource>();
        CrossSource.clip = CrossSourceClip;

        HornSource = this.gameObject.AddComponent<AudioSource>();
        HornSource.clip = HornClip;

        acSource = this.gameObject.AddComponent<AudioSource>();
        acSource.clip = acClip;
        acSource.loop = true;

        indicatorSource = this.gameObject.AddComponent<AudioSource>();
        indicatorSource.clip = indicatorClip;
        indicatorSource.loop = true;

        wiperSource = this.gameObject.AddComponent<AudioSource>();
        wiperSource.clip = wiperClip;
        wiperSource.loop = true;
    }
}
