/*
 * Plays every game sound from one place. Awake gives each clip its own AudioSource on this
 * GameObject, then publishes the component through the static instance, and other scripts then
 * drive all audio by passing an integer code to playMusic. Most positive codes start a clip and
 * the matching negative code stops it; -1, -8 and -111 are the exceptions. Code 8 shares the
 * IsplaySound flag with stopSound, which an Invoke clears two seconds later, so a burst of
 * requests plays only one celebration.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioScript : MonoBehaviour
{

    public string name = "below are list of sounds game sounds";
    /// <summary>
    /// Set at the end of Awake. login_t and pinCollision_t reach every sound through it, so they
    /// rely on this object having woken first. If several copies exist, the last one to run Awake
    /// wins.
    /// </summary>
    public static AudioScript instance;
    /// <summary>
    /// Clips assigned in the Inspector; Awake pairs each one with its own AudioSource.
    /// </summary>
    public AudioClip bgMusic, buttonClick, digitalButton;
    private AudioSource bgMusicAudioSource;
    private AudioSource buttonClickSource, digitalButtonSource;
    public AudioClip brush;
    public AudioClip atmInsert;
    public AudioClip transectionProcessing;
    public AudioClip cow;
    public AudioClip taficNoice;
    public AudioClip carHit;
    public AudioClip celebration;
    public AudioClip celebration2;
    public AudioClip celebration3;
    public AudioClip celebration4;
    public AudioClip celebration5;
    public AudioClip slip;
    public AudioClip oil;
    public AudioClip bigCelebration;
    public AudioClip microWave;
    public AudioClip trash;
    public AudioClip waterSourcewater;
    public AudioClip waterSourceShowerwater;
    public AudioClip cowEating;
    public AudioClip milking;
    public AudioClip coin;
    public AudioClip pen;
    public AudioClip kidsSitting;
    public AudioClip bus;
    public AudioClip busBreak;
    public AudioClip busHit;
    public AudioClip bird;
    public AudioClip music;

    /// <summary>
    /// Each clip has its own source so sounds can overlap. Play or Stop on one source leaves the
    /// others untouched, and calling Play again on the same source restarts only that clip.
    /// </summary>
    AudioSource brushSource, atmInsertSource, transectionProcessingSource, cowSource, traficNoiceSource;
    AudioSource carHitSource, celebrationSource, celebration2Source, celebration3Source;
    AudioSource celebration4Source, celebration5Source, slipSource, oilSource, bigCelebrationSource;
    AudioSource microWaveSource, trashSource, waterSource, waterShowerSource, cowEatingSource;
    AudioSource milkingSource, coinSource, penSource, kidsSittingSource, busSource, busBreakSource;
    AudioSource busHitSource, birdSource,musicSource;
    /// <summary>
    /// True while a code-8 celebration counts as playing; playMusic sets it and stopSound clears
    /// it.
    /// </summary>
    public bool IsplaySound;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Adds a new AudioSource component to this GameObject on every call, so the object ends up
    /// holding one separately configured source per call made in Awake.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudioSource = gameObject.AddComponent<AudioSource>();
        newAudioSource.clip = clip;
        newAudioSource.loop = loop;
        newAudioSource.playOnAwake = playAwake;
        newAudioSource.volume = vol;
        return newAudioSource;
    }
    void Awake()
    {
        // The looping sources (background music, brush, traffic, oil, water, shower, cow eating,
        // pen, bus) keep sounding until a code stops them. The rest play once per Play call.
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.4f);
        brushSource = getAudioSource(brush, true, true, 1f);
        atmInsertSource = getAudioSource(atmInsert, false, false, 1f);
        transectionProcessingSource = getAudioSource(transectionProcessing, false, false, 1f);
        cowSource = getAudioSource(cow, false, false, 1f);
        traficNoiceSource = getAudioSource(taficNoice, true, true, 0.8f);
        carHitSource = getAudioSource(carHit, false, false, 1f);
        celebrationSource = getAudioSource(celebration, false, false, 2f);
        celebration2Source = getAudioSource(celebration2, false, false, 2f);
        celebration3Source = getAudioSource(celebration3, false, false, 2f);
        celebration4Source = getAudioSource(celebration4, false, false, 2f);
        celebration5Source = getAudioSource(celebration5, false, false, 2f);
        slipSource = getAudioSource(slip, false, false, 1f);
        oilSource = getAudioSource(oil, true, true, 2f);
        bigCelebrationSource = getAudioSource(bigCelebration, false, false, 2f);
        microWaveSource = getAudioSource(microWave, false, false, 2f);
        trashSource = getAudioSource(trash, false, false, 2f);
        waterSource = getAudioSource(waterSourcewater, true, true, 1f);
        waterShowerSource = getAudioSource(waterSourceShowerwater, true, true, 1f);
        cowEatingSource = getAudioSource(cowEating, true, true, 2f);
        milkingSource = getAudioSource(milking, false, false, 1f);
        coinSource = getAudioSource(coin, false, false, 1f);
        penSource = getAudioSource(pen, true, true, 1f);
        kidsSittingSource = getAudioSource(kidsSitting, false, false, 1f);
        busSource = getAudioSource(bus, true, true, 1f);
        busBreakSource = getAudioSource(busBreak, false, false, 1f);
        busHitSource = getAudioSource(busHit, false, false, 0.2f);
        birdSource = getAudioSource(bird, false, false, 1f);
        musicSource = getAudioSource(music, false, false, 1f);
        buttonClickSource = getAudioSource(buttonClick, false, false, 2);
        digitalButtonSource = getAudioSource(digitalButton, false, false, 2f);
        // instance is published only after every source field has been assigned, so callers never
        // see a half-built set of sources.
        instance = this;
        // Background music starts here. Code -1 can restart it, but no code in playMusic stops it.
        bgMusicAudioSource.Play();
    }
    /// <summary>
    /// Music will be played using this function
    /// </summary>
    public void playMusic(int sound)
    {
        // -111 is the keypad click used by login_t. It sits outside the else-if chain below, but
        // no branch there matches -111, so only the digital button sound plays.
        if (sound == -111)
        {
            digitalButtonSource.Play();
        }
       
          //sound=11:bigCelebration
        //sound=10:oil
        //sound=9:slip
        //sound=8:celebration
        //sound=7:carHit
        //sound=6:taficNoice
        //sound=5:cow
        //sound=4:transectionProcessing
        //sound=3:atmInsert
        //sound=2:brush
        //sound=-1:bgMusic
        if (sound == 0)//sound=0:buttonClick
        {
            // Code 0 plays the generic UI click; playButtonClickSound uses the same source.
            buttonClickSource.Play();
        }
        else if(sound== -1)
        {
            // -1 restarts the background music rather than stopping it, unlike the other negative
            // codes.
            bgMusicAudioSource.Play();
        }
        else if (sound == 2)
        {
            // From here on, each positive N calls Play and -N calls Stop on one source. For
            // example, playMusic(14) starts the looping water sound and playMusic(-14) silences
            // it. Codes outside the listed ones match no branch and do nothing.
            brushSource.Play();
        }
        else if (sound == -2)
        {
            brushSource.Stop();
        }
        else if (sound == 3)
        {
            atmInsertSource.Play();
        }
        else if (sound == -3)
        {
            atmInsertSource.Stop();
        }
        else if (sound == 4)
        {
            transectionProcessingSource.Play();
        }
        else if (sound == -4)
        {
            transectionProcessingSource.Stop();
        }
        else if (sound == 5)
        {
            cowSource.Play();
        }
        else if (sound == -5)
        {
            cowSource.Stop();
        }
        else if (sound == 6)
        {
            traficNoiceSource.Play();
        }
        else if (sound == -6)
        {
            traficNoiceSource.Stop();
        } 
        else if (sound == 7)
        {
            carHitSource.Play();
        }
        else if (sound == -7)
        {
            carHitSource.Stop();
        }
        else if (sound == 8)
        {
            print("sound");
            // The flag gate means repeated code-8 requests within two seconds produce a single
            // celebration, because the flag stays set until stopSound runs.
            if (!IsplaySound)
            {
                IsplaySound = true;
             
                // Random.Range with int arguments excludes the upper bound, so ctr is 0 to 4 and
                // exactly one of the five celebration sources plays. For example, ctr 3 picks
                // celebration4.
                int ctr = UnityEngine.Random.Range(0, 5);
                if (ctr == 0)
                {
                    celebrationSource.Play();
                }
                else if (ctr == 1)
                {
                    celebration2Source.Play();
                }
                else if (ctr == 2)
                {
                    celebration3Source.Play();
                }
                else if (ctr == 3)
                {
                    celebration4Source.Play();
                }
                else if (ctr == 4)
                {
                    celebration5Source.Play();
                }
                // Invoke finds the method by its name string, so renaming stopSound would leave
                // the flag set and block every later code-8 celebration.
                Invoke("stopSound", 2f);
            }
            

        }
        else if (sound == -8)
        {

            // Code -8 is not a stop. It picks a random celebration the same way as code 8 but
            // skips the IsplaySound gate, so it plays on every call.
            int ctr = UnityEngine.Random.Range(0, 5);
            if (ctr == 0)
            {
                celebrationSource.Play();
            }
            else if (ctr == 1)
            {
                celebration2Source.Play();
            }
            else if (ctr == 2)
            {
                celebration3Source.Play();
            }
            else if (ctr == 3)
            {
                celebration4Source.Play();
            }
            else if (ctr == 4)
            {
                celebration5Source.Play();
            }
        }
        else if (sound == 9)
        {
            slipSource.Play();
        }
        else if (sound == -9)
        {
            slipSource.Stop();
        }
        else if (sound == 10)
        {
            oilSource.Play();
        }
        else if (sound == -10)
        {
            oilSource.Stop();
        }
        else if (sound == 11)
        {
            bigCelebrationSource.Play();
        }
        else if (sound == -11)
        {
            bigCelebrationSource.Stop();
        }
        else if (sound == 12)
        {
            microWaveSource.Play();
        }
        else if (sound == -12)
        {
            microWaveSource.Stop();
        }
        else if (sound == 13)
        {
            trashSource.Play();
        }
        else if (sound == -13)
        {
            trashSource.Stop();
        }
        else if (sound == 14)
        {
            waterSource.Play();
        }
        else if (sound == -14)
        {
            waterSource.Stop();
        }
        else if (sound == 15)
        {
            waterShowerSource.Play();
        }
        else if (sound == -15)
        {
            waterShowerSource.Stop();
        }
        else if (sound == 16)
        {
            cowEatingSource.Play();
        }
        else if (sound == -16)
        {
            cowEatingSource.Stop();
        }
        else if (sound == 17)
        {
            milkingSource.Play();
        }
        else if (sound == -17)
        {
            milkingSource.Stop();
        }
        else if (sound == 18)
        {
            coinSource.Play();
        }
        else if (sound == -18)
        {
            coinSource.Stop();
        }
        else if (sound == 19)
        {
            penSource.Play();
        }
        else if (sound == -19)
        {
            penSource.Stop();
        }
        else if (sound == 20)
        {
            kidsSittingSource.Play();
        }
        else if (sound == -20)
        {
            kidsSittingSource.Stop();
        }
        else if (sound == 21)
        {
            busSource.Play();
        }
        else if (sound == -21)
        {
            busSource.Stop();
        }
        else if (sound == 22)
        {
            busBreakSource.Play();
        }
        else if (sound == -22)
        {
            busBreakSource.Stop();
        }
        else if (sound == 23)
        {
            // Bus hit is the quietest source, created at volume 0.2 in Awake.
            busHitSource.Play();
        }
        else if (sound == -23)
        {
            busHitSource.Stop();
        }
        else if (sound == 24)
        {
            birdSource.Play();
        }
        else if (sound == -24)
        {
            birdSource.Stop();
        }
        else if (sound == 25)
        {
            musicSource.Play();
        }
        else if (sound == -25)
        {
            musicSource.Stop();
        }
        else if (sound == 26)
        {
            // Codes 6 and 26 drive the same traffic source, so either stop code silences a loop
            // started by either play code.
            traficNoiceSource.Play();
        }
        else if (sound == -26)
        {
            traficNoiceSource.Stop();
        }
    }

    public void playButtonClickSound()
    {
        // Plays the same source as code 0, with no argument needed.
        buttonClickSource.Play();
    }
    public void stopSound()
    {
        // Only clears the gate; a celebration that is still sounding keeps playing.
        IsplaySound = false;
    }

    public void stopWalkingSound()
    {
         
    }
}
