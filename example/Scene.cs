// The scene that the editor would hold, built in code with the values its inspector would set,
// and the line that the start prints of what it shows after each frame.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    // Half a second a frame and a turn a second, so the countdown falls every two or three frames.
    public const float frameTime = 0.5f;

    public GameController gc;
    public Events events;
    public PlayerController pc;
    public GameObject camera = new GameObject();
    public Text turnText;
    public Text eventText;
    public Renderer tint;
    public Renderer tint1;

    public Scene()
    {
        PlayerLoop.Clear();
        GameObject board = new GameObject();
        GameObject player = new GameObject();
        gc = board.AddComponent<GameController>();
        events = board.AddComponent<Events>();
        pc = player.AddComponent<PlayerController>();
        turnText = new GameObject().AddComponent<Text>();
        eventText = new GameObject().AddComponent<Text>();

        gc.player = player;
        gc.turnText = turnText;
        gc.turnTimer = 40;
        gc.interval = 1;
        events.eventText = eventText;
        pc.camera = camera;
        pc.board = board;
        pc.vertOffset = 20;
        pc.smooth = 1;
        // The centre of cell (4, 3), a reactor cell, which holds no event.
        player.transform.position = new Vector3(5, 0, -15);
        camera.transform.position = new Vector3(0, 20, 0);

        tint = addTint(new Color(0.2f, 0.5f, 0.5f));
        tint.gameObject.AddComponent<ColorChange>().board = board;
        tint1 = addTint(new Color(0.4f, 0.4f, 0.4f));
        tint1.gameObject.AddComponent<ColorChange1>().board = board;
    }

    private static Renderer addTint(Color color)
    {
        Renderer renderer = new GameObject().AddComponent<Renderer>();
        renderer.material.SetColor("_Color", color);
        return renderer;
    }

    public void frame(params KeyCode[] keys)
    {
        PlayerLoop.Frame(frameTime, keys);
    }

    public string describe()
    {
        Vector3 c = camera.transform.position;
        string line = turnText.text + " | cell (" + pc.boardx + ", " + pc.boardz + ") | inReactor " + pc.inReactor;
        if (eventText.enabled)
        {
            line += " | " + eventText.text;
        }
        return line + " | camera (" + format(c.x) + ", " + format(c.y) + ", " + format(c.z) + ") | red " + format(tint.material.color.r) + " " + format(tint1.material.color.r);
    }

    private static string format(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);
}
