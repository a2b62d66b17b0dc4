/*
 * Ground test for the player scripts: it casts the collider's bounds box 0.1 units down against
 * groundLayer and returns true on any hit.
 */
using UnityEngine;
    
public class CollisionHandlers : ScriptableObject
{
    public static bool IsGrounded(Collider2D collider, LayerMask groundLayer)
    {
        return Physics2D.BoxCast(collider.bounds.center, collider.bounds.size, 0, Vector2.down, 0.1f, groundLayer);
    }
}
