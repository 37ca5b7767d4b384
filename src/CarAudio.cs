using UnityEngine;

[RequireComponent(typeof (CarController))]
public class CarAudio : MonoBehaviour
{
	public Save_score saves;

	// An enum to allow the user to decide which style of sound they want to use
	public enum EngineAudioOptions
    {
		Simple,                                                 // A simple style, with only one sound for the engine that shifts in pitch
		FourChannel                                             // A more complex style that blends the throttle sound by revs and acceleration
	}
	
	public AudioClip ThrottleClip;
	public AudioClip skidClip;

	public AudioClip StartEngine;
	public AudioClip BrakeSound;

	AudioSource EngineSource;
	AudioSource BrakeSource;
	AudioSource ThrottleSource;
	AudioSource skidSource;
	bool startedSound;

	public EngineAudioOptions engineSoundStyle = EngineAudioOptions.FourChannel;    // Set the default audio options to be four channel
	public float pitchMultiplier = 1f;											// Used for altering the pitch of audio clips
    public float lowPitchMin = 1f;												// The lowest possible pitch for the low sounds
    public float lowPitchMax = 6f;												// The highest possible pitch for the low sounds
    public float highPitchMultiplier = 0.25f;									// Used for altering the pitch of high sounds

    public float maxRolloffDistance = 500;										// The maximum distance where rollof starts to take place
	public float dopplerLevel = 1;												// The mount of doppler effect used in the audio
	public bool useDoppler = true;												// Toggle for using doppler

	private CarController carController;										// Reference to car we are controlling

    private bool EngineStarted = false;
    private float EngineStartedtim = 0f;

    void Start()
    {
		// In the customize menu the component disables itself, so Update never runs there.
		if ( Application.loadedLevelName != "CustomizeMenu" )
        {
            carController = GetComponent<CarController>();
     
	        // Start the clips on loop because we will always need them, mix based on revs/throttle
	        EngineSource = SetUpEngineAudioSource( StartEngine );
	       	BrakeSource = SetUpEngineAudioSource( BrakeSound );

	        skidSource = SetUpEngineAudioSource( skidClip );

	        ThrottleSource = SetUpEngineAudioSource( ThrottleClip );
	        ThrottleSource.volume = 0;
	        BrakeSource.volume = 0;

            // Setup left EngineSource looping the start clip. It is stopped here so that the start
            // clip plays only once, through PlayOneShot.
            EngineSource.loop = false;
	        EngineSource.Stop();

	        EngineSource.volume = 0.5f;
	        EngineSource.PlayOneShot( StartEngine );

	        // flag that we have started the sounds playing
	        startedSound = true;
		}
        else
        {
            enabled = false;
        }
    }

	// when the car moves out of hearing range the audio sources are removed
	private void StopSound()
	{
		// get rid of all the audio sources
		foreach ( AudioSource source in GetComponents<AudioSource>() )
        {
			// Destroys every AudioSource on the object, not only the four created in Start.
			Destroy( source );
		}
		
		startedSound = false;
	}
	
	private void Update()
    {
		if ( Application.loadedLevelName != "CustomizeMenu" )
        {
            // While paused, or while PopOpen is nonzero, only the throttle is silenced; brake and
            // skid keep their last volumes.
            if ( PlayerPrefs.GetInt("PopOpen") == 0 && saves.Pause == false )
            {
                if ( EngineStarted == false )
                {
                    // The blending below waits until the start clip has played, counted only
                    // while not paused.
                    if ( EngineStartedtim > StartEngine.length )
                    {
                        EngineStartedtim = 0f;
                        EngineStarted = true;
                    }
                    else
                    {
                        EngineStartedtim += Time.deltaTime;
                    }
                }

                // get the distance to main camera
                float camDist = (Camera.main.transform.position - transform.position).sqrMagnitude;
                // stop sound if the object is beyond the maximum roll off distance
                if ( startedSound && camDist > maxRolloffDistance * maxRolloffDistance )
                {
                    // Squared distances are compared so no square root is needed. StopSound clears
                    // startedSound, which also stops the blending below.
                    StopSound();
                }
                else if ( !startedSound && camDist < maxRolloffDistance * maxRolloffDistance )
                {
                    // back in hearing range: the looping sources are set up again
                    BrakeSource = SetUpEngineAudioSource( BrakeSound );
                    skidSource = SetUpEngineAudioSource( skidClip );
                    ThrottleSource = SetUpEngineAudioSource( ThrottleClip );
                    startedSound = true;
                }
                
                // update the sounds once the engine has started
                if ( startedSound && EngineStarted == true )
                {
                    // The following calculations decide the volume and pitches for the various engine sounds to play
                    // Each sound is blended together by altering its volume, a value between 0 and 1 (full volume).
                    // The pitch of each sound can also be altered, between lowPitchMin and lowPitchMax, and further controlled
                    // using the public variable pitchMultiplier

                    // First, lets calculate the current pitch and speed factors.
                    float lowPitchFactor = ULerp( lowPitchMin, lowPitchMax, carController.SpeedFactor );
                    // ULerp does not clamp, so a SpeedFactor above 1 would push past lowPitchMax.
                    // Example: SpeedFactor 0.5 gives 3.5, and with the default multipliers a pitch
                    // of 0.875.
                    lowPitchFactor = Mathf.Min( lowPitchMax, lowPitchFactor );
            

		            if ( engineSoundStyle == EngineAudioOptions.Simple )
		            {
			            // for the sake of simplicity, the engine only uses one pitched sound at a fixed volume
			            ThrottleSource.pitch = lowPitchFactor * pitchMultiplier * highPitchMultiplier;
                        ThrottleSource.dopplerLevel = useDoppler ? dopplerLevel : 0;
		               ThrottleSource.volume = 0.5f;

                        // Needs a CarUserControl on the same object. The brake sound plays at 0.25
                        // only when v is negative and SpeedFactor is above 0.2.
                        if ( GetComponent<CarUserControl>().v < 0 && carController.SpeedFactor > 0.2f )
                        {
                            BrakeSource.volume = 0.25f;
                        }
                        else
                        {
                            BrakeSource.volume = 0f;
                        }
		            }
		            else
		            {
			            // adjusting the pitch of the throttle sound by the speed and the pitch multipliers
			            ThrottleSource.pitch = lowPitchFactor * highPitchMultiplier * pitchMultiplier;
               
			            // this is where the throttle sound volume is blended by revs and acceleration
                        float accFade = Mathf.Abs(carController.AccelInput);
                        float decFade = 1 - accFade;

                        // Clamped to 0..1: revs at 0.2 or below give 0, and revs at 0.8 or above
                        // give 1.
                        float highFactor = Mathf.InverseLerp(0.2f, 0.8f, carController.RevsFactor);
                        float lowFactor = 1 - highFactor;

                        // adjusting the values to be more pronounced
                        highFactor = 1 - ((1 - highFactor) * (1 - highFactor));
                        lowFactor = 1 - ((1 - lowFactor) * (1 - lowFactor));
                        accFade = 1 - ((1 - accFade) * (1 - accFade));
                        decFade = 1 - ((1 - decFade) * (1 - decFade));

			            // Both factors were shaped by 1-(1-x)^2, which lifts midrange values: 0.5
			            // becomes 0.75.
			            ThrottleSource.volume = highFactor * accFade;
               
                        ThrottleSource.dopplerLevel = useDoppler ? dopplerLevel : 0;
		            }
               
                    // finally the skid sound follows the wheel slip and speed
                    skidSource.volume = Mathf.Clamp01( carController.AvgSkid * 3f - 1f );
                    // The skid volume above stays silent up to AvgSkid 1/3 and is full from 2/3;
                    // AvgSkid 0.5 gives 0.5. Pitch rises from 0.8 at rest to 1.3 at full speed
                    // factor.
                    skidSource.pitch = Mathf.Lerp( 0.8f, 1.3f, carController.SpeedFactor );
                    skidSource.dopplerLevel = useDoppler ? dopplerLevel : 0;
                }
            }
            else if ( startedSound )
            {
                ThrottleSource.volume = 0;
            }
        }
	}

	private AudioSource SetUpEngineAudioSource( AudioClip clip )
    {
		// create the new audio source component on the gameobject and set up its properties
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = 0;
		source.loop = true;
		
		// start the clip from a random point
		source.time = Random.Range(0f, clip.length);
		// The random start point keeps identical clips on several cars from playing in step. clip
		// must not be null.
		source.Play();
		source.minDistance = 5;
		source.maxDistance = maxRolloffDistance;
		// Doppler starts off; Update applies dopplerLevel once the engine has started.
		source.dopplerLevel = 0;
        
        return source;
	}

    private float ULerp( float from, float to, float value )
    {
        return (1.0f - value)*from + value*to;
    }

    private float UInverseLerp( float from, float to, float value )
    {
        // Unclamped; equal from and to values divide by zero.
        return (value - from)/(to - from);
    }
}
