/*
 * Hit-point store that damage calls count down; at zero it destroys the object, and a
 * Player-tagged object first reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Health
{
    public class Health : MonoBehaviour
    {
        public float HealthPoints = 75f;
        public Animator Mermı;

        public void TakeDamage(float damage)
        {
            HealthPoints -= damage;
        
            // The check is <= 0, so overshoot still kills: with 75 points, three 25-damage bullets
            // reach exactly 0.
            if (HealthPoints <= 0)
            {
                Die();
            }
        }

        public void Die()
        {
            if(gameObject.CompareTag("Player"))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            Destroy(gameObject);
        }
    }
}
