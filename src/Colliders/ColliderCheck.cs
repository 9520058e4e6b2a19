/*
 * Trigger zone whose effect depends on its own GameObject name when the Player tag enters.
 * "Collider" shows the choice canvas and disables the player's movement and shooting. "Door
 * Collider", "GateDoor" and "FinalGate" start the fade coroutine on FadeAway. Other names do
 * nothing.
 */
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Colliders
{
    public class ColliderCheck : MonoBehaviour
    {
        public GameObject FirstChoiceCanvas;
        public GameObject player;
        public GameObject FadeAway;
        private void OnTriggerEnter2D(Collider2D col)
        {
            if (col.CompareTag("Player"))
            {
                // The name checks are separate ifs, so each object runs at most one branch, since
                // its name matches only one string.
                if (gameObject.name == "Collider")
                {
                    FirstChoiceCanvas.SetActive(true);
                    LockCharacter();           
                }
                if(gameObject.name == "Door Collider")
                {
                    NextScene("VRSecond");
                }
                if(gameObject.name == "GateDoor")
                {
                    NextScene("tünel");
                }
                if(gameObject.name == "FinalGate")
                {
                    NextScene("FinalScene");
                }
            }
        }
    
        /// <summary>
        /// Hides the choice canvas; it does not re-enable the player, so UnlockCharacter has to be
        /// called as well.
        /// </summary>
        public void AAAAA()
        {
            FirstChoiceCanvas.SetActive(false);
        }


        public void LockCharacter()
        {
            player.GetComponent<KarakterMovement>().enabled = false;
            player.GetComponent<Shooting.Shooting>().enabled = false;
        }
        
        public void UnlockCharacter()
        {
            player.GetComponent<KarakterMovement>().enabled = true;
            player.GetComponent<Shooting.Shooting>().enabled = true;
        }
        
        
        /// <summary>
        /// Only starts FadeSoHard.Fading on FadeAway; sceneName is not read, so the scene loaded is
        /// whatever Fading picks.
        /// </summary>
        public void NextScene(string sceneName)
        {
            StartCoroutine(FadeAway.GetComponent<FadeSoHard>().Fading());
            
        }
    }
}
