/*
 * Mirrors player input and physics state into Animator booleans every frame. It reads the
 * horizontal axis, checks the shared pickup count from PlayerController, tests grounding through
 * CollisionHandlers, and sets parameters named in AnimationStrings. It only sets Animator
 * parameters and flips the sprite; movement is applied elsewhere.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    [SerializeField]
    private LayerMask      groundLayer;
    [SerializeField]
    private Collider2D     collider2d;
    [SerializeField]
    private Animator       animator;
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private bool  transformed;
    private float horizontalAxis;


    private void Update()
    {
        horizontalAxis = Input.GetAxis("Horizontal");

        // Exactly 13 pickups sets the transformed flag; 12 or 14 clears it again.
        if(PlayerController.pesoCounter == 13)
            transformed = true;
        else
            transformed = false;

        if(transformed)
            animator.SetBool(AnimationStrings.Transformed, true);
        else
            animator.SetBool(AnimationStrings.Transformed, false);



        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            animator.SetBool(AnimationStrings.IsGrounded, true);
        }
        else
        {
            animator.SetBool(AnimationStrings.IsGrounded, false);
        }

        switch (horizontalAxis)
        {
            // Axis values within ±0.1 fall to default and stop running, so slight drift doesn't
            // start the run animation; flipX keeps the last facing while idle.
            case > 0.1f:
            {
                spriteRenderer.flipX = false;
                animator.SetBool(AnimationStrings.IsRunning, true);
                break;
            }
            case < -0.1f:
            {
                spriteRenderer.flipX = true;
                animator.SetBool(AnimationStrings.IsRunning, true);
                break;
            }

            default:
            {
                animator.SetBool(AnimationStrings.IsRunning, false);
                break;
            }
        }

            
            

        // Jump is true only on the frame the button is pressed while grounded; every other frame
        // resets it.
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer) && Input.GetButtonDown("Jump"))
        {
            animator.SetBool(AnimationStrings.Jump, true);
        }
        else
        {
            animator.SetBool(AnimationStrings.Jump, false);
        }


    }
}
