/*
 * Moves the note left at the constant speed, set once on its Rigidbody2D.
 */
using UnityEngine;

public class Note : MonoBehaviour
{
    private Rigidbody2D rb;
    public float speed;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        rb.velocity = new Vector2(-speed, 0);
    }

    void Update()
    {

    }
}
