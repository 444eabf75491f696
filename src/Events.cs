/*
 * Fills a 10 by 10 grid of event codes once at Start, leaving the central cross of body cells at
 * zero, then serves two queries: checkEvent reports whether a board cell holds a code, and
 * interpretEvent runs that cell's event. interpretEvent keeps no state between calls, so it is
 * driven frame by frame while the player stands on an event cell; the only lasting changes are the
 * grid cell and the shared eventText, which starts hidden, is shown by an event and is hidden
 * again by the player's move.
 */
using UnityEngine;
using UnityEngine.UI;

public class Events : MonoBehaviour {

    public Text eventText;

    /// <summary>
    /// Indexed as [board x, board z]; zero means no event, and codes 1 to 4 pick a branch in
    /// interpretEvent.
    /// </summary>
    private int[,] events = new int[10, 10];
    private int modifier;


	// Use this for initialization
	void Start () {
        // Random.Range(0, 100) gives 0 to 99, so a chance of 100 fills every cell outside the
        // body; range 4 gives codes 1 to 3.
        genEvents(100, 4, ref events);
        Debug.Log("Events Generated");
        // Hidden until interpretEvent shows a label.
        eventText.enabled = false;
	}
	
    //size indicates what dice is being rolled, tresh indicates the number a player must beat
	bool diceRoll(int size, int tresh, int mod) {
        // The integer Random.Range excludes its upper bound, so size 6 yields 1 to 6.
        int diceRoll = Random.Range(1, size + 1);
        // The test is strictly greater, so with tresh 0 and mod 0 any roll from 1 to 6 succeeds.
        if (diceRoll + mod > tresh)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //generates random events 
    public void genEvents(int chance, int range, ref int[,] positions)
    {
        // Body cells are rows 4 and 5 at columns 3 to 6, and columns 4 and 5 at rows 3 to 6.
        for (int i = 0; i < positions.GetLength(0); i++)
        {
            for (int j = 0; j < positions.GetLength(1); j++)
            {
                //keep events out of body
                if ((i == 4 || i == 5) && (j == 3 || j == 4 || j == 5 || j == 6))
                {
                    positions[i, j] = 0;
                }
                else if ((j == 4 || j == 5) && (i == 3 || i == 4 || i == 5 || i == 6))
                {
                    positions[i, j] = 0;
                }
                //if the site was not found to be in a body, then apply chance to add event 
                else if (Random.Range(0, 100) <= chance)
                {
                    // The upper bound is exclusive here too, so range 4 yields 1, 2 or 3.
                    positions[i, j] = Random.Range(1, range);
                }
                else
                {
                    positions[i, j] = 0;
                }
            }
        }
    }

    /// <summary>
    /// A failed roll leaves the cell's code in place, so the caller keeps routing here on later
    /// frames and the player may press Z or X again.
    /// </summary>
    public void interpretEvent(int x, int y)
    {
        bool rollSuccess = false;
        bool rollcomplete = false;
        //temp solution for mini events
        if(events[x, y] == 1)
        {
            //set the label only as the text appears, so a roll's result stays until the token moves on
            if (!eventText.enabled)
            {
                eventText.text = "Event 1";
                eventText.enabled = true;
            }

            // GetKeyDown is true only in the frame the key goes down, so one press makes one
            // attempt; Z wins if both keys go down together.
            if (Input.GetKeyDown(KeyCode.Z))
            {
                rollSuccess = diceRoll(6, 0, 0);
                rollcomplete = true;
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                rollSuccess = false;
                rollcomplete = true;
            }

            if (rollcomplete)
            {
                if (rollSuccess)
                {
                    eventText.text = "You passed!";
                    // Zeroing the cell makes checkEvent return false afterwards, which ends the
                    // event for this position.
                    events[x, y] = 0;
                }
                else
                {
                    eventText.text = "you Failed!";
                }
            }

        }
        else if(events[x, y] == 2)
        {
            // Codes 2 to 4 repeat the code 1 flow with their own label.
            if (!eventText.enabled)
            {
                eventText.text = "Event 2";
                eventText.enabled = true;
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                rollSuccess = diceRoll(6, 0, 0);
                rollcomplete = true;
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                rollSuccess = false;
                rollcomplete = true;
            }

            if (rollcomplete)
            {
                if (rollSuccess)
                {
                    eventText.text = "You passed!";
                    events[x, y] = 0;
                }
                else
                {
                    eventText.text = "you Failed!";
                }
            }

        }
        else if(events[x, y] == 3)
        {
            if (!eventText.enabled)
            {
                eventText.text = "Event 3";
                eventText.enabled = true;
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                rollSuccess = diceRoll(6, 0, 0);
                rollcomplete = true;
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                rollSuccess = false;
                rollcomplete = true;
            }

            if (rollcomplete)
            {
                if (rollSuccess)
                {
                    eventText.text = "You passed!";
                    events[x, y] = 0;
                }
                else
                {
                    eventText.text = "you Failed!";
                }
            }

        }
        else if(events[x, y] == 4)
        {

            if (!eventText.enabled)
            {
                eventText.text = "Event 4";
                eventText.enabled = true;
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                rollSuccess = diceRoll(6, 0, 0);
                rollcomplete = true;
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                rollSuccess = false;
                rollcomplete = true;
            }

            if (rollcomplete)
            {
                if (rollSuccess)
                {
                    eventText.text = "You passed!";
                    events[x, y] = 0;
                }
                else
                {
                    eventText.text = "you Failed!";
                }
            }

        }
    }

    /// <summary>
    /// x and z must lie in 0 to 9; other values throw IndexOutOfRangeException.
    /// </summary>
    public bool checkEvent(int x, int z)
    {
        if(events[x, z] == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    void Update () {
		
    }
}
