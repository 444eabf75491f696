/*
 * Nudges this object's material red by 0.025 whenever the board GameController's turnTimer differs
 * from lastTimer, the value seen on the previous frame: a rising timer removes red and a falling
 * one adds it.
 */
using UnityEngine;

public class ColorChange1 : MonoBehaviour {
    private float redDiff;
    private float currRed;
    Renderer render;
    public GameObject board;
    private GameController gc;
    private int lastTimer;
	void Start () {
        gc = board.GetComponent<GameController>();
        render = GetComponent<Renderer>();
        currRed = render.material.color.r;
        redDiff = .025f;
        lastTimer = gc.turnTimer;
	}
	
	void Update () {
        // A jump of several turns in one frame still gives a single step, for example 10 to 8 adds
        // just 0.025.
        if(lastTimer < gc.turnTimer) {
            render.material.SetColor("_Color", new Color(render.material.color.r - redDiff, render.material.color.g, render.material.color.b));
            lastTimer = gc.turnTimer;
        }
        else if(lastTimer > gc.turnTimer) {
            render.material.SetColor("_Color", new Color(render.material.color.r + redDiff, render.material.color.g, render.material.color.b));
            lastTimer = gc.turnTimer;
        }
	}
}
