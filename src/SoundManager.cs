/*
 * Central audio player, reached through the static obj that Awake sets. It has four effect
 * sources, each playing clips picked by index from its own array, plus music sources whose first
 * two entries play the first two background clips. The static flags ismutemusic and ismutesound
 * gate every play call and most stop calls, and the Enable and Disable methods set them while
 * switching the matching sources on or off. The fourth source also serves as the bike engine
 * sound, with loop and pitch control.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip[] source1clips = new AudioClip[0];
	public AudioClip[] source2clips = new AudioClip[0];
	public AudioClip[] source3clips = new AudioClip[0];
	public AudioClip[] source4clips = new AudioClip[0];
	public bool PlayMusicDefault = true;
	public bool PlayMusicLoop = true;
	public AudioSource[] MUSICSOURCE;
	public AudioSource SORUCE1;
	public AudioSource SOURCE2;
	public AudioSource SOURCE3;
	public AudioSource SOURCE4;
	public AudioClip[] bg_music_clip;
	public static bool ismutemusic = false;
	public static bool ismutesound = false;

	// This defines a new event type
	public delegate void musicStatus();
    
	public static event musicStatus musicStatusEvent;

	public static SoundManager obj;
	public float bgMusicDelay;
	
	void Awake () 
	{
        obj = this;
        // musicStats is only written to the log; whether music starts depends on PlayMusicDefault
        // and ismutemusic.
        int musicStats = PlayerPrefManager.getIntVal(PlayerPrefManager.musicKEY, 1);
        Debug.Log(" ismutemusic" + ismutemusic+ " musicStats"+ musicStats);
        if(PlayMusicDefault)
		    PlayBgM(PlayMusicLoop, bgMusicDelay);//loop = true,delay 0
	}
	public void EnableSounds()
	{
		ismutesound = false;
		
		if (SORUCE1)
			SORUCE1.enabled = true;
		if (SOURCE2)
			SOURCE2.enabled = true;
		if (SOURCE3)
			SOURCE3.enabled = true;
		if (SOURCE4)
			SOURCE4.enabled = true;
		
		if (SORUCE1)
			SORUCE1.mute = false;
		if (SOURCE2)
			SOURCE2.mute = false;
		if (SOURCE3)
			SOURCE3.mute = false;
		if (SOURCE4)
			SOURCE4.mute = false;
	}
	/// <summary>
	/// Sources are both disabled and muted, so a source re-enabled elsewhere stays silent until
	/// EnableSounds runs.
	/// </summary>
	public void DisableSounds()
	{
		ismutesound = true;
		
		if (SORUCE1)
			SORUCE1.enabled = false;
		if (SOURCE2)
			SOURCE2.enabled = false;
		if (SOURCE3)
			SOURCE3.enabled = false;
		if (SOURCE4)
			SOURCE4.enabled = false;
		
		if (SORUCE1)
			SORUCE1.mute = true;
		if (SOURCE2)
			SOURCE2.mute = true;
		if (SOURCE3)
			SOURCE3.mute = true;
		if (SOURCE4)
			SOURCE4.mute = true;
	}
	
	public void EnableMusic()
	{
		for(int i=0; i< MUSICSOURCE.Length;i++)
		{
			MUSICSOURCE[i].enabled = true;
			MUSICSOURCE[i].mute = false;
		}
		ismutemusic = false;
		// Re-enabling restarts the first background clip, looping, with no delay.
		PlayBgM(true);
		print ("EnableMusic");
	}
	
	public void DisableMusic()
	{
		print ("DisableMusic");
		ismutemusic = true;
		for(int i=0; i< MUSICSOURCE.Length;i++)
		{
			MUSICSOURCE[i].enabled = false;
			MUSICSOURCE[i].mute = true;
		}

	}
	
	/// <summary>
	/// Does nothing while music is muted; MUSICSOURCE and bg_music_clip need at least one entry,
	/// and PlayBgM2 needs two.
	/// </summary>
	public void PlayBgM (bool sloop, float _delay = 0) {
		if(ismutemusic == false)
		{
		MUSICSOURCE[0].clip = bg_music_clip[0];
		MUSICSOURCE[0].loop = sloop;
		MUSICSOURCE [0].PlayDelayed (_delay);//loop = true,delay 0

		}
	}
	
	public void PlayBgM2 (bool sloop, float _delay = 0) {
		if(ismutemusic == false)
		{
		MUSICSOURCE[1].clip = bg_music_clip[1];
		MUSICSOURCE[1].loop = sloop;
		MUSICSOURCE [1].PlayDelayed (_delay);
		
		}
	}
	
	public void StopBgM()
	{
	    // While music is muted the stop is skipped, since the sources are already disabled.
	    if (ismutemusic ==false)
		MUSICSOURCE[0].Stop();
	}
	

	
	public void PlaySource1Clip (int clipindex, float delayy) {
		
        // An index at or past the clip count returns without playing.
        if (clipindex >= source1clips.Length)
            return;
        if (ismutesound == false)
        {
        SORUCE1.clip = source1clips [clipindex];
        SORUCE1.PlayDelayed (delayy);
        }
	}
	
	public void PlaySource2Clip (int clipindex, float delayy) {
		
        // Together the two tests ignore any index at or past the length: with 8 clips, index 8
        // passes this test but fails the next one.
        if (clipindex > source2clips.Length)
            return;
        if (ismutesound == false && source2clips.Length > clipindex)
        {
        SOURCE2.clip = source2clips [clipindex];
        SOURCE2.PlayDelayed (delayy);
        }
	}
	
	public void PlaySource3Clip (int clipindex, float delayy,string Empty=" no char sound") {
        if (clipindex >= source3clips.Length)
            return;
        if (ismutesound == false)
        {
        SOURCE3.clip = source3clips [clipindex];
        SOURCE3.PlayDelayed (delayy);
        }
    }
	
	public void PlaySource4Clip (int clipindex, float delayy) {
		
        if (clipindex >= source4clips.Length)
            return;
        // Unlike the other play methods, this one does not interrupt a clip that is already
        // playing on the fourth source.
        if (ismutesound == false && SOURCE4.isPlaying == false)
        {
        SOURCE4.clip = source4clips [clipindex];
        SOURCE4.PlayDelayed (delayy);
        }
	}
	
	/// <summary>
	/// Uses the same bounds rule as PlaySource2Clip, but sets looping and replaces whatever the
	/// fourth source is playing.
	/// </summary>
	public void playBikeSound(int clipindex, float _delay, bool isloop) 
	{
        if (clipindex > source4clips.Length)
            return;
        if (ismutesound == false && source4clips.Length > clipindex)
        {

        SOURCE4.clip = source4clips[clipindex];
        SOURCE4.loop = isloop;
        SOURCE4.PlayDelayed(_delay);
        }
	}
	
	public void setPitch (float _pitch) 
	{

        // Pitch is applied even while sounds are muted.
        SOURCE4.pitch = _pitch;
	}
	
	public void stopBikeSound() {
	    if (ismutesound == false)
        SOURCE4.Stop();
	}
	
	public void StopSource2()
	{
	    if (ismutesound == false)
        SOURCE2.Stop();
	}
	
	public bool IsSource2Playing()
	{
		// Reports the playing state whatever the mute flags are.
		return SOURCE2.isPlaying;
	}
}
