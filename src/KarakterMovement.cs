/*
 * Each Update reads the raw Horizontal axis; FixedUpdate sets rb's x velocity to that axis times
 * speed and keeps y.
 */
using UnityEngine;

public class KarakterMovement : MonoBehaviour
{
    public float speed = 8f;
    public Rigidbody2D rb;
    private float horizontal;

    private void Update()
    {
        horizontal = Input.GetAxisRaw("Horizontal");
    }

    private void FixedUpdate()
    {
        rb.velocity = new Vector2(horizontal * speed, rb.velocity.y);
    }
}
