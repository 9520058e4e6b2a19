/*
 * Projectile that applies its damage to Health only on matching tag pairs, then destroys itself.
 */
using UnityEngine;

namespace Shooting
{
    public class Bullet : MonoBehaviour
    {
        public float damage = 25f; 
    
        private void OnTriggerEnter2D(Collider2D other)
        {
            // Player bullets hurt only enemies and enemy bullets hurt only the player; any other
            // contact leaves the bullet alive.
            if (other.CompareTag("Enemy") && CompareTag("PlayerBullet"))
            {
                other.GetComponent<Health.Health>().TakeDamage(damage);
                Destroy(gameObject);
            }
            if (other.CompareTag("Player") && CompareTag("EnemyBullet"))
            {
                other.GetComponent<Health.Health>().TakeDamage(damage);
                Destroy(gameObject);
            }
        }
    }
}
