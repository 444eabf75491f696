using UnityEngine;

public class PlayerController : MonoBehaviour {

    //game state checkers
    public bool hasMoved;
    public bool turnComplete;
    public bool inEvent;
    public bool eventAttempted;
    public bool inReactor;

    public GameObject camera;
    public GameObject board;
    public Events eventController;
    public float vertOffset;
    public int boardx;
    public int boardz;
    public float xpos;
    public float zpos;
    public float smooth = 1;
    public float move = 10;


    // Use this for initialization
    // determines the starting line cooridnates
    void Start () {
        xpos = transform.position.x;
        zpos = transform.position.z;
        // Board coordinates come from the world position, so the token must start centred on a
        // cell.
        convertPostoCoord(ref boardx, ref boardz, ref xpos, ref zpos, false);
        // The Events component lives on the board object, so the board reference must be assigned.
        eventController = board.GetComponent<Events>();
    }

    //convert position to coordinate plane and back
    //X and Z are the board positions, fx and fz are the floating point values on the plane
    //S indicates whether the conversion is either from position to coordinates or coordinates to position
    public void convertPostoCoord(ref int x, ref int z, ref float fx, ref float fz, bool s)
    {
        //true moves from coord to position
        if (s)
        {
            //quadrant 1 and 2
            if (x > 5)
            {
                int extra = 0;
                fx = -5;
                extra = x - 5;
                fx = fx - (extra * 10);
            }
            //quad 3 and 4
            else if (x < 4)
            {
                int extra = 0;
                fx = 5;
                extra = (4 - x);
                Debug.Log(extra);
                fx = fx + (extra * 10);
            }
            else if (x == 4)
            {
                fx = 5;
            }
            else
            {
                fx = -5;
            }
            //zpos increase on bottom, decrease on top
            if (z > 5)
            {
                int extra = 0;
                fz = 5;
                extra = z - 5;
                fz = fz + (extra * 10);
                Debug.Log(extra);
            }
            //bottom
            else if (z < 4)
            {
                int extra = 0;
                fz = -5;
                extra = (4 - z);
                fz = fz - (extra * 10);
                Debug.Log(extra);
            }
            else if (z == 4)
            {
                fz = -5;
            }
            else
            {
                fz = 5;
            }
        }
        //false moves position to coord
        else
        {
            //left
            if (fx < 0)
            {
                // This reverses the mapping above, so fx=-15 gives 1+5=6. The int cast truncates,
                // so off-centre positions snap toward the middle.
                float fx1 = ((fx + 5) * -1) / 10;
                x = (int)(fx1 + 5);
             }
            //right
            else
            {
                float fx1 = (fx - 5) / 10;
                // For example, fx=25 gives (25-5)/10=2, and 4-2=2.
                x = (int)(4 - fx1);
            }
            //top
            if (fz > 0)
            {
                float fz1 = (fz - 5) / 10;
                z = (int)(fz1 + 5);
            }
            //bottom
            else
            {
                float fz1 = ((fz + 5) * -1) / 10;
                // For example, fz=-25 gives 2, and 4-2=2.
                z = (int)(4 - fz1);
            }
        }
    }
    

    //move function
    public void Move()
    {
        //checking bounds of movement
        //up
        bool up = true;
        bool down = true;
        bool left = true;
        bool right = true;

        //check to make sure player stays in the frame
        if (boardz - 1 < 0)
        {
            up = false;
        }

        if (boardz + 1 > 9)
        {
            down = false;
        }

        if (boardx + 1 > 9)
        {
            right = false;
        }

        if (boardx - 1 < 0)
        {
            left = false;
        }

        //check to make sure player stays in line
        if (boardz - 1 >= 0)
        {
            // These checks stop the token from stepping into the body block, cells 4 to 5 on each
            // axis, from the ring around it.
            if (boardx > 3 && boardx < 6 && boardz == 6)
            {
                up = false;
            }
        }
        else
        {
            up = false;
        }
        if (boardz + 1 <= 9)
        {
            if (boardx > 3 && boardx < 6 && boardz == 3)
            {
                down = false;
            }
        }
        else
        {
            down = false;
        }
        if (boardx + 1 <= 9)
        {
            if (boardz > 3 && boardz < 6 && boardx == 3)
            {
                right = false;
            }
        }
        else
        {
            right = false;
        }
        if (boardx - 1 >= 0)
        {
            if (boardz > 3 && boardz < 6 && boardx == 6)
            {
                left = false;
            }
        }
        else
        {
            left = false;
        }

        //if player has already moved, dont let them move again
        if (!hasMoved)
        {
            //move up 
            if (Input.GetKeyDown(KeyCode.UpArrow) && up != false)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - move);
                hasMoved = true;
            }
            //move down
            else if (Input.GetKeyDown(KeyCode.DownArrow) && down != false)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + move);
                hasMoved = true;
            }
            //move left
            else if (Input.GetKeyDown(KeyCode.LeftArrow) && left != false)
            {
                transform.position = new Vector3(transform.position.x + move, transform.position.y, transform.position.z);
                hasMoved = true;
            }
            //move right
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (right)
                {
                    transform.position = new Vector3(transform.position.x - move, transform.position.y, transform.position.z);
                    hasMoved = true;
                }
            }
        }

        //hide the last event's text once the player moves on
        if (hasMoved)
        {
            eventController.eventText.enabled = false;
        }

        xpos = transform.position.x;
        zpos = transform.position.z;

        // The board coordinates are recomputed every frame from the transform, whether or not the
        // token moved.
        convertPostoCoord(ref boardx, ref boardz, ref xpos, ref zpos, false);

        //check for reactor!!
        inReactor = false;
        if (boardx == 4 || boardx == 5)
        {
            if (boardz == 3 || boardz == 6)
            {
                inReactor = true;
            }
        }
        else if (boardz == 4 || boardz == 5)
        {
            if (boardx == 3 || boardx == 6)
            {
                inReactor = true;
            }
        }
        else
        {
            inReactor = false;
        }
    }

    public void TakeTurn()
    {
        // These flags are reset every frame, so hasMoved only limits movement to one step per key
        // press within a frame.
        hasMoved = false;
        turnComplete = false;
        eventAttempted = false;
        //center camera on player
        Vector3 cameraChange = new Vector3(transform.position.x, transform.position.y + vertOffset, transform.position.z);
        // Lerp by smooth*deltaTime eases the camera toward a point vertOffset above the token,
        // rather than snapping to it.
        camera.transform.position = Vector3.Lerp(camera.transform.position, cameraChange, smooth * Time.deltaTime);

        //does the user want to take an event?
        if (inEvent)
        {
            eventController.interpretEvent(boardx, boardz);
        }
        //otherwise allow the user to move
        else if (!hasMoved)
        {
            //position player
            Move();
        }
    }

	
	// Update is called once per frame
	void Update () {
    }

}
