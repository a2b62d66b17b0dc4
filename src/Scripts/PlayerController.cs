/*
 * Drives the player. Update reads input, refreshes the pickup text, and handles jumping and ladder
 * state, while FixedUpdate applies the stored axis and climbing to the rigidbody's velocity.
 * Trigger callbacks count pickups, track ladder contact, and handle death by returning to scene 0.
 * Static fields carry the pickup count and alive/won flags to AnimationHandler and SoundsManager,
 * and Start resets them whenever this object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{

    public float movSpeed = 8.0f, jumpPower = 12f;

    /// <summary>
    /// Static, so the count is readable from other scripts and outlives scene loads;
    /// AnimationHandler treats exactly 13 as transformed.
    /// </summary>
    public static int  pesoCounter;
    public static bool alive, won;
    readonly float     coyoteTime = 0.2f;

    [SerializeField]
    private LayerMask       groundLayer;
    [SerializeField]
    private BoxCollider2D   collider2d;
    [SerializeField]
    private Rigidbody2D     rigidBody2d;
    [SerializeField]
    private Text            pesoText;


    float                   coyoteTimeCounter, horizontalAxis;
    bool                    isLadder, isClimbing;

    private void Start()
    {
        alive         = true;
        won           = false;
        pesoCounter   = 0;

        Application.targetFrameRate = 60;
        
    }

    private void FixedUpdate()
    {

        rigidBody2d.velocity = new Vector2(horizontalAxis * movSpeed, rigidBody2d.velocity.y);

        if (isClimbing)
        {
            // While climbing, vertical velocity is replaced by movSpeed, so the player rises at
            // walking speed regardless of gravity.
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, movSpeed);
        }
    }

       

    private void Update()
    {

        horizontalAxis = Input.GetAxis("Horizontal");
        
        pesoText.text = pesoCounter.ToString();

        // Coyote time: being grounded refills the counter to 0.2 s and being airborne drains it,
        // so a jump still works up to 0.2 s after leaving a ledge.
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            coyoteTimeCounter = coyoteTime;
        }
        else
            coyoteTimeCounter -= Time.deltaTime;
        
        if (Input.GetButtonDown("Jump") && coyoteTimeCounter > 0f)
        {
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, jumpPower);
            
        }
      
            // Releasing jump while rising halves vertical speed for a shorter hop, e.g. 12 becomes
            // 6. It also zeroes coyote time so a second midair jump can't start.
            if (Input.GetButtonUp("Jump") && rigidBody2d.velocity.y > 0f)
            {
                rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, rigidBody2d.velocity.y * 0.5f);
                coyoteTimeCounter   =  0f;
            }

        // Climbing needs ladder contact plus W or Up held; && binds tighter than ||, so the ladder
        // check applies to both keys.
        if (isLadder && Input.GetKey(KeyCode.W) || isLadder && Input.GetKey(KeyCode.UpArrow))
        {
            isClimbing = true;
        }
        else
        {
            isClimbing = false;
        }
            
         
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Peso"))
        {
            pesoCounter++;
            Destroy(collision.gameObject);
        }

        if (collision.CompareTag("Escada"))
        {

            isLadder = true;
        }

        if (collision.CompareTag("Morte"))
        {
            alive = false;
            // alive stays false after the reload until a PlayerController starts again;
            // SoundsManager reads this flag in its Start.
            SceneManager.LoadScene(0, LoadSceneMode.Single);
        }
           
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Escada"))
        {
            isLadder      = false;
            isClimbing    = false;
        }
    }




}
