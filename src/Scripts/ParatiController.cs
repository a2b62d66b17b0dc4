/*
 * Moves this object 0.1 units left in its local space each physics step, and destroys it on
 * entering a trigger tagged Destroy.
 */
using UnityEngine;

public class ParatiController : MonoBehaviour
{

    public void FixedUpdate()
    {
        transform.Translate(-0.1f,0,0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Destroy"))
            Destroy(gameObject);
    }
}
