/*
 * Plays the fade animation, waits one second, then loads the next scene in build order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UI
{
    public class FadeSoHard : MonoBehaviour
    {
        public Image black;
        public Animator anim;

        public IEnumerator Fading()
        {
            anim.SetBool("Fade", true);
            // The build index is read before the wait, so the load is relative to the scene that
            // started the fade.
            int index = SceneManager.GetActiveScene().buildIndex;
            yield return new WaitForSeconds(1);
            SceneManager.LoadScene(index + 1);
            yield return new WaitUntil(() => black.color.a == 1);
        }
    }
}
