using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives each frame of the game and counts turnTimer down on a wall-clock interval.
/// </summary>
public class GameController : MonoBehaviour {

    public GameObject player;
    private PlayerController pc;
    private Events events;
    public int turnTimer;
    public Text turnText;
    private float nextTime;
    public float interval;
    bool gameActive = true;

    //checks that a position is a valid body movement position
    bool checkPosition(float x, float y)
    {
        if(x == 5 || x == 6)
        {
            if(y > 3 && y < 8)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if(x == 4 ||x == 7)
        {
            if(y > 4 && y < 7)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    bool diceRoll(int size, int tresh, int mod)
    {
        int diceRoll = Random.Range(1, size + 1);
        if (diceRoll + mod > tresh)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void GameLoop()
    {
        // TakeTurn runs every frame until turnComplete is set, and it reads the player's event
        // state fresh each time.
        if (!pc.turnComplete)
        {
            //checks if the player is in an event on the turn start
            pc.inEvent = events.checkEvent(pc.boardx, pc.boardz);
            //allow player to take turn
            pc.TakeTurn();
        }

        // The countdown runs on time, not on moves, and stops at 0. Because nextTime starts at 0,
        // the first decrement happens on the first frame after time 0.
        if(Time.time > nextTime && turnTimer > 0)
        {
            turnTimer--;
            nextTime = Time.time + interval;
        }

        // The label is rewritten every frame so that it tracks turnTimer.
        turnText.text = "Turns Remaining: " + turnTimer.ToString();
    }

	// Use this for initialization
	void Start () {
        turnText.text = "Turns Remaining: " + turnTimer.ToString();
        nextTime = 0;
        pc = player.GetComponent<PlayerController>();
        events = GetComponent<Events>();
	}
	
	// Update is called once per frame
	void Update () {
        GameLoop();
	}
}
