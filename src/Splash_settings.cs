/*
 * Plays a splash clip once, then fills an image frame by frame and loads the main menu scene when
 * full.
 */
using UnityEngine;
using UnityEngine.UI;

public class Splash_settings : MonoBehaviour {
        public AudioClip ref_audio;
        public Image ref_inmg;
        public AudioSource ref_source;

        // Use this for initialization
        void Start() {
                ref_source.PlayOneShot(ref_audio);
        }

        // Update is called once per frame
        void Update() {
                if (ref_inmg.fillAmount >= 1f) {

                        Application.LoadLevel("Main_MenuS");

                } else {
                        // Adds per frame, not per second: from 0, full after 167 frames.
                        ref_inmg.fillAmount = ref_inmg.fillAmount + 0.006f;

                }
        }
}
