/*
 * Holds the Animator parameter names that AnimationHandler passes to SetBool.
 */
using UnityEngine;

public class AnimationStrings : MonoBehaviour
{
    public static string Jump = "Jump", IsGrounded = "IsGrounded", IsRunning = "IsRunning", Transformed = "Transformed";
}
