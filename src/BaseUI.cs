/*
 * Turns a named UI button press into a coroutine that plays the button sound through the game
 * controller's sound controller, then waits 0.1 seconds before switching on the button name.
 */
using UnityEngine;
using System.Collections;

public class BaseUI : MonoBehaviour {


        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }


        public void ButtonClicked(string name) {
                StartCoroutine(butttonClick(name));
        }
        IEnumerator butttonClick(string btn_name) {
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
                // This wait runs on scaled time, so while Time.timeScale is 0 the switch is not
                // reached.
                yield return new WaitForSeconds(0.1f);
                switch (btn_name) {
                        case "Resume":
                                break;
                        case "Home":
                                break;
                        case "Restart":
                                break;
                        case "Next":
                                break;
                        default:
                                break;
                }
        }

}
