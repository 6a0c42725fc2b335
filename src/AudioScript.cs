/*
 * Plays the game's sounds. Awake builds the background music and button click sources, and other
 * scripts trigger clips by calling playMusic with an integer code or by calling
 * playButtonClickSound.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public AudioClip bgMusic;  
	public AudioClip buttonClick;

    AudioSource CatSource;

    AudioSource breathingSource;
	
	// audio sources of various clips
	AudioSource bgMusicAudioSource;
	
	AudioSource horseStandSource;
	AudioSource snorSource;
	AudioSource snorSource2;
	AudioSource snorSource4;
	AudioSource eatingSource;
		
	AudioSource buttonClickSource;	
	AudioSource trotClipSource;
	AudioSource walkSource;
	AudioSource runSource;
	
	AudioSource crashSource;
	AudioSource singleWheelSource;
	
	void Start () 
	{
		
	}
	
	/// <summary>
	/// Adds a new AudioSource component on each call, so calling it again adds another source
	/// instead of reusing an existing one.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume =vol;
		return source;
	}
//////////////////////////
	void Awake()
	{
		// Background music loops at half volume; the button click plays once at full volume.
		bgMusicAudioSource = getAudioSource(bgMusic,true,true,0.5f); 

		
		buttonClickSource = getAudioSource(buttonClick,false,false,1f);
	}	
//////////////////////
public	void playMusic(int animation)
	{
		

		if(animation == 0)
		{
			if(!horseStandSource.isPlaying) // to prevent sounds overlaping
			{
				horseStandSource.Play();
			}
		}
		else if(animation == 1)
		{
		  snorSource.Play();
		}
		else if(animation == 3)
		{
		  snorSource2.Play();
		}
		
		else if(animation == 4)
		{
		  snorSource4.Play();
		}
		else if(animation == 2)
		{
		  eatingSource.Play();
		}
		
		else if(animation == -1)
		{
			bgMusicAudioSource.Play();
		}
        else if (animation == 5)
        {
            if (!trotClipSource.isPlaying)
            {
                trotClipSource.Play();
            }
        }
        else if (animation == 6)
        {
            if (!walkSource.isPlaying)
            {
                walkSource.Play();
            }
        }
        else if (animation == 7)
        {
            if (!runSource.isPlaying)
            {
                runSource.Play();
            }
        }
        

        //vehicle sounds////////
        else if (animation == 8)
        {
            singleWheelSource.Play();
        }
        else if (animation == 9)
        {
            if (!crashSource.isPlaying)
            {
                crashSource.Play();
            }
        }

        else if (animation == 11)
        {
            if (!CatSource.isPlaying)
            {
               CatSource.Play();
            }
        }
        else if (animation == 12)
        {
            if (!breathingSource.isPlaying)
            {
                breathingSource.Play();
            }
        }
        else if(animation == -2) // for music stoppnig
        {
            bgMusicAudioSource.Stop();
        }
    }
	
	
	
	
public	void playButtonClickSound()
	{
		buttonClickSource.Play();
	}
	
	/// <summary>
	/// Stops the three sources used by codes 5, 6 and 7.
	/// </summary>
	public void stopWalkingSound()
	{
		trotClipSource.Stop();
		walkSource.Stop();
		runSource.Stop();
	}
}
