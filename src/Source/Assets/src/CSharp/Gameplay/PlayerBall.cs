/*
 * Drives the player ball. While unpaused it spins and physics runs, a click slams it downward, and
 * touching anything pushes it up. Hitting a Car-tagged object knocks the car away, makes the ball
 * a trigger and ends the game. Scoring adds points and switches the theme at each multiple of 10.
 */
using UnityEngine;

public class PlayerBall : MonoBehaviour {

    public Rigidbody2D rigidbody;
    // Use this for initialization

    public int miScore;
    void Start () {
        miScore = 0;
        
        rigidbody = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
        
	    if(Camera.main.GetComponent<CamaraScript>().OnPause == false)
        {
            // Pausing makes the body kinematic, which freezes its physics until the game resumes.
            rigidbody.isKinematic = false;
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            transform.Rotate(new Vector3(0f, 0f, -3.0f));
            if(Input.GetMouseButtonDown(0))
            {
                // A click sets a downward velocity of 40, overriding any current motion.
                rigidbody.velocity = new Vector2(0, 40.0f * -1.0f);
            }
           
        }
        else
        {
            rigidbody.isKinematic = true;
        }

       
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        // The jump sound plays on every collision, including a car crash.
        SoundHandler.Instance.PlayJumpSound();
        if (col.collider.tag == "Car")
        {
            SoundHandler.Instance.PlayCrashSound();
            // The car gets a new body and is flung up and to the right while spinning.
            col.transform.gameObject.AddComponent<Rigidbody2D>();
            col.transform.GetComponent<Rigidbody2D>().velocity = new Vector3(5.0f, 10, 0);
            col.transform.GetComponent<Rigidbody2D>().angularVelocity = 300;
            // A car named "12" keeps its scale, but its PingPongTyre bobbing is stopped instead.
            if (col.transform.name != "12")
            {
                col.transform.localScale = new Vector3(col.transform.localScale.x, col.transform.localScale.y * 0.5f, col.transform.localScale.z);
            }
            else
            {
                col.transform.gameObject.GetComponent<PingPongTyre>().enabled = false;
            }
            // Turning the ball into a trigger stops further solid collisions with the ball.
            gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            GameOverFunction();
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {
 
        if (col.collider != null)
        {
            // While in contact with anything, the velocity is reset to 12 upward on each physics
            // step, which makes the bounce.
            rigidbody.velocity = new Vector2(0, 12.0f);
     
        }
    }

    void GameOverFunction()
    {
        Camera.main.GetComponent<CamaraScript>().OnPause = true;
        // Stores the final score under the PlayerPrefs key "Score" before the game-over screen is
        // shown.
        PlayerPrefs.SetInt("Score", miScore);
        UIHandler.ShowScreen("GameOver");
       
    }

    public void Scoring(int val)
    {
        
        miScore = miScore + val;
        // With steps of 1, each multiple of 10 is reached exactly once, so going from 9 to 10
        // switches the theme. Larger steps can skip past a multiple.
        if (miScore % 10 == 0)
        {
            GameObject.Find("Theme1(Clone)").GetComponent<ChangeTheme>().ChangeMode();
        }
    }
}
