/*
 * Keeps one persistent sound player for the game: the first instance registers itself with the
 * game controller and survives scene loads, and later copies destroy themselves. Each play method
 * checks the constants object's sound flag before playing a one-shot clip on one of three sources,
 * while background music checks the music flag. Several methods step through a clip array with
 * their own index and wrap to 0 after the last clip, so repeated calls cycle the clips in order.
 */
using UnityEngine;

public class Sound_Controller : MonoBehaviour
{

        /// <summary>
        /// Set in Awake from this object's AudioSource, not from the Inspector.
        /// </summary>
        [HideInInspector]
        public AudioSource ref_AudioSourceBG;
        public AudioClip civilianIntraction_Sound;
        public AudioClip head_shoot;
        /// <summary>
        /// Enemy alert and death voices play here instead of on this object's source.
        /// </summary>
        public AudioSource ref_AudioSource_Enemies;
        /// <summary>
        /// Interaction, head-shot and VIP voice clips play on this source.
        /// </summary>
        public AudioSource ref_AudioSource_VIP;
        public AudioClip ButtonSound;
        public AudioClip cage_hit;
        public AudioClip ref_bombPlanted;
        public AudioClip ref_bombDefused;
        public AudioClip ref_terrorsitWin;
        /// <summary>
        /// Cycled by playVoiceOvers; play_Skip_Sound also reads index 7 directly, so the array
        /// needs at least eight clips.
        /// </summary>
        public AudioClip[] VoiceOvers;
        public AudioClip[] Voices_Alert;
        /// <summary>
        /// Picked by the index the caller passes to play_VIP_voice, with no wrapping.
        /// </summary>
        public AudioClip[] ref_vip_voices;
        public AudioClip[] DeathVoiceOvers;
        public AudioClip gameComplete;
        public AudioClip gameFailed;
        public AudioClip[] ref_whistles;
        private AudioSource ref_audio;
        
        /// <summary>
        /// Static, so it outlives scene loads; a later Awake that finds it set destroys its own
        /// object.
        /// </summary>
        static Sound_Controller _instance;
        /// <summary>
        /// These four are the next positions in their clip arrays; each starts at 0 and goes back
        /// to 0 once it reaches the array's length.
        /// </summary>
        int whistle_Index;
        int voiceIndex;
        int death_voiceIndex;
        int alert_voiceIndex;
        // Use this for initialization
        void Awake()
        {
                // Both fields get the same AudioSource component, so background music and the
                // one-shots below share one source.
                ref_AudioSourceBG = GetComponent<AudioSource>();
                ref_audio = GetComponent<AudioSource>();
                // Unity's bool test on objects is false for a destroyed instance too, so a fresh
                // one takes over then.
                if (!_instance)
                {
                        _instance = this;
		   
                        // Makes this instance reachable through the game controller, which BaseUI
                        // uses for button sounds.
                        Singleton<Game_Controller>.Instance.ref_soundController = _instance;
			
                        DontDestroyOnLoad(gameObject);
                }
                else
                {
                        // Destroys the whole GameObject of the copy, so a scene's own
                        // Sound_Controller object never replaces the registered one.
                        Destroy(gameObject);
                }
        }

        void Start()
        {

        }
        //backgrrong
        public void Play_backGroundMusic()
        {
                // Gated on the music flag, not the sound flag; Play restarts the source's assigned
                // clip from its beginning.
                if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
                {
                        ref_AudioSourceBG.Play();

                }
        }
        public void play_whistle_fishes()
        {
                // Without a constants object nothing plays and the index does not advance.
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                // The clip at the current index plays first, then the index moves
                                // on: with three whistles, calls play 0, 1, 2, then 0 again.
                                ref_audio.PlayOneShot(ref_whistles[whistle_Index]);
                                whistle_Index++;
                                if (whistle_Index >= ref_whistles.Length)
                                {
                                        whistle_Index = 0;
                                }
                        }
                }
        }
        public void playVoiceOvers()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {

                                // Same cycle as the whistles, but with its own counter, so the two
                                // sequences never affect each other.
                                ref_audio.PlayOneShot(VoiceOvers[voiceIndex]);
                                voiceIndex++;
                                if (voiceIndex >= VoiceOvers.Length)
                                {
                                        voiceIndex = 0;
                                }
                        }
                }
        }
        public void play_alert_Voices()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {

                                // Alert clips cycle on the enemies' source, independent of the
                                // death-voice counter that shares it.
                                ref_AudioSource_Enemies.PlayOneShot(Voices_Alert[alert_voiceIndex]);
                                alert_voiceIndex++;
                                if (alert_voiceIndex >= Voices_Alert.Length)
                                {
                                        alert_voiceIndex = 0;
                                }
                        }
                }
        }
        public void play_Intraction_Sound()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_AudioSource_VIP.PlayOneShot(civilianIntraction_Sound);
                        }
                }
        }
        public void play_HeadShoot()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_AudioSource_VIP.PlayOneShot(head_shoot);
                        }
                }
        }
        /// <summary>
        /// index is not checked here; it must lie within ref_vip_voices or the array access throws.
        /// </summary>
        public void play_VIP_voice(int index)
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_AudioSource_VIP.PlayOneShot(ref_vip_voices[index]);
                        }
                }
        }

        public void play_Skip_Sound()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {

                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                // Reads voice-over 7 without touching voiceIndex, so the
                                // playVoiceOvers cycle keeps its place.
                                ref_audio.PlayOneShot(VoiceOvers[7]);
                        }
                }
        }
        //death bite sound on each enemy kill
        public void playDeathVoice()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                // Same wrap-around as the alert voices: with two clips, kills
                                // alternate 0, 1, 0, 1.
                                ref_AudioSource_Enemies.PlayOneShot(DeathVoiceOvers[death_voiceIndex]);
                                death_voiceIndex++;
                                if (death_voiceIndex >= DeathVoiceOvers.Length)
                                {
                                        death_voiceIndex = 0;
                                }


                        }
                }
        }
        public void cage_HITSound()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_audio.PlayOneShot(cage_hit);

                        }
                }
        }
        /// <summary>
        /// Game-complete and game-failed clips go through this object's source, the same one as the
        /// background music.
        /// </summary>
        public void playGameComplete()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_audio.PlayOneShot(gameComplete);
                        }
                }
        }
        public void playGameFailed()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_audio.PlayOneShot(gameFailed);
                        }
                }
        }
        /// <summary>
        /// Called by BaseUI's button coroutine before its 0.1-second wait.
        /// </summary>
        public void _BtnSound()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {

                                ref_audio.PlayOneShot(ButtonSound);

                        }
                }

        }
        public void ref_bomb_Planted()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {

                                ref_audio.PlayOneShot(ref_bombPlanted);
                        }
                }
        }
        public void ref_bomb_Difused()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_audio.PlayOneShot(ref_bombDefused);
                        }
                }
        }
        public void ref_terrorist_Wins()
        {
                if (Singleton<Game_Controller>.Instance.ref_Constants != null)
                {
                        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                        {
                                ref_audio.PlayOneShot(ref_terrorsitWin);
                        }
                }
        }
        /// <summary>
        /// Every other method here checks a status flag first; this one plays any given clip on
        /// this object's source unconditionally.
        /// </summary>
        public void ref_play_one_shot(AudioClip ref_audio_clip)
        {
                ref_audio.PlayOneShot(ref_audio_clip);
        }

}
