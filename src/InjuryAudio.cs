/*
 * Plays a spoken injury line picked at random from one of three categories, "general", "laser" or
 * "rage", and avoids repeating a clip in a category until every clip in it has played once.
 * playClip only starts a line while neither this component's playing flag nor the shared
 * GameManager.isTalking flag is set, and then sets both. Update clears both flags ten seconds
 * later, whatever the clip's actual length. Voice volume follows manager.voiceV, and the pause and
 * resume hooks mute and restore it.
 */
using System;
using System.Collections;
using UnityEngine;


public class InjuryAudio : MonoBehaviour
{
    private GameManager manager;
    private float time = 0.0f;
    private bool playing = false;
    /// <summary>
    /// Picks already used in the general category, stored as boxed floats; the list is cleared once
    /// it holds four, so each of the four general clips plays once per cycle.
    /// </summary>
    private ArrayList generalAr = new ArrayList();
    private ArrayList laserAr = new ArrayList();
    private ArrayList rageAr = new ArrayList();

    public AudioClip chuckMarathon;
    public AudioClip downWSystem;
    public AudioClip gizzard;
    public AudioClip lookWhatI;
    public AudioClip peeALittle;
    public AudioClip retnia;
    public AudioClip watchTheHair;
    public AudioClip wedgie;


    /// <summary>
    /// Volume is only set for voiceV 0 or 1; any other value leaves the AudioSource volume as it
    /// is. isTalking is reset so the scene starts with no line marked as talking.
    /// </summary>
    void Start(){
       manager = GameManager.Instance;
        if (manager.voiceV == 0){
            audio.volume = 0;
        }else if (manager.voiceV == 1){
            audio.volume = 1;
        }
        manager.isTalking = false;
    }
    
    public void OnPauseGame(){
	audio.volume = 0;
    }
    
    void OnResumeGame(){
	// voiceV is used directly as the volume, so 1 restores full volume and 0 keeps the source
	// muted.
	audio.volume = manager.voiceV;
    }
    
    void Update()
    {
        // Time is counted only while a line is marked as playing; once it reaches 10 seconds both
        // flags are released so another clip may start.
        if(playing && time < 10.0f)
        {
            time += Time.deltaTime;
        }

        if(playing && time >= 10.0f)
        {
            playing = false;
            manager.isTalking = false;
            time = 0.0f;
        }
    }

    public void playClip(string category)
    {
        if(category == "general" && playing == false && manager.isTalking == false)
        {
            // Random.Range with int arguments excludes the upper bound, so pick is 1 to 4,
            // converted to float and matched against 1.0f to 4.0f. For example, a draw of 3
            // selects watchTheHair.
            float pick = UnityEngine.Random.Range(1, 5);
            bool isIn = generalAr.Contains(pick);
            // On an already used pick the else branch recurses and draws again. The list is
            // cleared as soon as it holds four picks, so at most three are taken and a free pick
            // always remains. Example: with 1, 3 and 4 used, only 2 is accepted.
            if(!isIn)
            {
                // choose a random clip
                if(pick == 1.0f)
                {
                    this.audio.clip = chuckMarathon;
                }
                else if(pick == 2.0f)
                {
                    this.audio.clip = peeALittle;
                }
                else if(pick == 3.0f)
                {
                    this.audio.clip = watchTheHair;
                }
                else if(pick == 4.0f)
                {
                    this.audio.clip = wedgie;
                }

                // add it to the array list so its not repeated
                generalAr.Add(pick);
        
                playing = true;
                manager.isTalking = true;
                audio.Play();

                // if we've played enough clips clear the arraylist
                if(generalAr.Count == 4)
                {
                    generalAr.Clear();
                }
            }else{playClip("general");}
        }
        if(category == "laser" && playing == false && manager.isTalking == false)
        {
            // The laser category draws 1 to 6, covering the four general clips plus retnia and
            // gizzard, with its own history in laserAr.
            float pick = UnityEngine.Random.Range(1, 7);
            bool isIn = laserAr.Contains(pick);
            if(!isIn)
            {
                if(pick == 1.0f)
                {
                    this.audio.clip = chuckMarathon;
                }
                else if(pick == 2.0f)
                {
                    this.audio.clip = peeALittle;
                }
                else if(pick == 3.0f)
                {
                    this.audio.clip = watchTheHair;
                }
                else if(pick == 4.0f)
                {
                    this.audio.clip = retnia;
                }
                else if(pick == 5.0f)
                {
                    this.audio.clip = gizzard;
                }
                else if(pick == 6.0f)
                {
                    this.audio.clip = wedgie;
                }

                laserAr.Add(pick);

                playing = true;
                manager.isTalking = true;
                audio.Play();

                if(laserAr.Count == 6)
                {
                    laserAr.Clear();
                }
            }else{playClip("laser");}
        }

        if(category == "rage" && playing == false && manager.isTalking == false)
        {
            // Rage draws only 1 or 2. Once one clip has played, the retry forces the other one,
            // and then the list clears, so the two rage clips alternate.
            float pick = UnityEngine.Random.Range(1, 3);
            bool isIn = rageAr.Contains(pick);
            if(!isIn)
            {
                if(pick == 1.0f)
                {
                    this.audio.clip = lookWhatI;
                }
                else if(pick == 2.0f)
                {
                    this.audio.clip = downWSystem;
                }

                rageAr.Add(pick);

                playing = true;
                manager.isTalking = true;
                audio.Play();

                if(rageAr.Count == 2)
                {
                    rageAr.Clear();
                }
            }else{playClip("rage");}
        }
    }

}
