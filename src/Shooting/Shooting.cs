/*
 * Shared shooter for the player and enemies. On the object named "Karakter" it reads Fire1 and
 * horizontal input and flips the sprite. The flip also flips the sign of bulletForce. On an
 * Enemy-tagged object it fires on a timer while the player is inside its trigger. The handle in
 * last links OnTriggerEnter2D to OnTriggerExit2D.
 */
using System.Collections;
using UnityEngine;


namespace Shooting
{
    public class Shooting : MonoBehaviour
    {
        public GameObject bullet;
        public float bulletForce = 5f;
        public GameObject player;
        public bool isFacingRight = true;
        private float horizontal;
        private Coroutine last;
    
    
        private void Update()
        {
            if (gameObject.name == "Karakter")
            {
                if (Input.GetButtonDown("Fire1"))
                    _Sena();
            }

            // Input is sampled every frame here and consumed by Flip in FixedUpdate.
            horizontal = Input.GetAxisRaw("Horizontal");
        }

        private void FixedUpdate()
        {
            Flip();
        }
    
        private void Flip()
        {
            if (gameObject.name == "Karakter")
            {
                // Example: facing right with horizontal -1 sets scale x to -3 and bulletForce to
                // -5. Horizontal 0 changes nothing.
                if (isFacingRight && horizontal < 0f)
                {
                    isFacingRight = false;
                    Vector3 localScale = player.transform.localScale;
                    localScale.x = -3f;
                    bulletForce = -5f;
                    player.transform.localScale = localScale;
                }
                else if (!isFacingRight && horizontal > 0f)
                {
                    isFacingRight = true;
                    Vector3 localScale = player.transform.localScale;
                    localScale.x = 3f;
                    bulletForce = 5f;
                    player.transform.localScale = localScale;
                }
            }
        }


        public void _Sena()
        {
            // The clone spawns at the player's pose and is tagged so Bullet lets it damage only
            // enemies.
            var b = Instantiate(bullet, player.transform.position, player.transform.rotation);
            b.tag = "PlayerBullet";
            var rb = b.GetComponent<Rigidbody2D>();
            // Direction is the player's right axis; the sign of bulletForce follows its facing.
            Vector3 direction = player.transform.right;
            direction.y = 0f;
            direction.z = 0f;
            rb.AddForce(direction * bulletForce, ForceMode2D.Impulse);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Only enemies start firing. The x offset to the player is kept and y and z are
            // zeroed, so shots travel horizontally.
            if (CompareTag("Enemy") &&other.CompareTag("Player"))
            {
                Vector3 direction;
                direction = other.transform.position - transform.position;
                direction.y = 0f;
                direction.z = 0f;
                // The handle is kept so OnTriggerExit2D can stop this loop.
                last = StartCoroutine(EnemyShoot(direction));
                
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.CompareTag("Player"))
            {
                StopCoroutine(last);
            }
        }

        public IEnumerator EnemyShoot(Vector3 shootingDirection)
        {
            while (true)
            {
                {
                    var b = Instantiate(bullet, transform.position, transform.rotation);
                    b.tag = "EnemyBullet";
                    Rigidbody2D rb = b.GetComponent<Rigidbody2D>();
                    // Clamps x to ±5 regardless of distance. With bulletForce 5, a player to the
                    // right gives an impulse of (25, 0, 0). An x of exactly 0 stays 0 and the shot
                    // gets no force.
                    if (shootingDirection.x > 0)
                    {
                        shootingDirection.x = 5;
                    }
                    else if (shootingDirection.x < 0)
                    {
                        shootingDirection.x = -5;
                    }
                    rb.AddForce(shootingDirection * bulletForce, ForceMode2D.Impulse);
                }
                // Fires once immediately, then every 1.5 seconds until stopped.
                yield return new WaitForSeconds(1.5f);
            }
            
        }
    }
}
