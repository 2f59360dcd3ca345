// The Unity host's part: builds the scenes in code, runs frames at 1/60 s and turns words into touches and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Host class has no overview because its file's first line of code (`using System;`) carries
/// no line number.
/// </summary>
public static class Host
{
    public static string scene;
    public static GameObject map, plr, ground;
    public static stage1 st;
    public static Coin[] coins;
    /// <summary>
    /// objects is every object New made since the last Load, which Start and Update go to; touching
    /// is the triggers and ground now in contact with the player.
    /// </summary>
    static List<GameObject> objects = new List<GameObject>(), triggers, touching = new List<GameObject>();

    static void Main(string[] args) {
        Load("menu");
        foreach (var w in args.Length > 0 ? args : "start move 60 60 move 40 jump 20 20 80 80 80 nomove 60 esc 1".Split(' ')) Do(w);
    }

    static GameObject New(GameObject parent = null, float x = 0f) {
        var o = new GameObject();
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, 0f, 0f);
        o.AddComponent<Collider2D>();
        objects.Add(o);
        return o;
    }

    public static void Load(string name) {
        scene = name;
        // A leftover scene request or key would otherwise act in the new scene.
        SceneManager.requested = null;
        Input.keyDown = KeyCode.None;
        objects.Clear();
        touching.Clear();
        if (name == "menu") New().AddComponent<menu>();
        else {
            Camera.main = New().AddComponent<Camera>();
            Camera.main.gameObject.AddComponent<AudioSource>().length = 0.5f;
            map = New();
            ground = New();
            plr = New();
            plr.tag = "Player";
            plr.AddComponent<Rigidbody2D>();
            plr.AddComponent<AudioSource>();
            // Checkpoints sit under map at local x 10, 14, 18, 22 and 26; the first holds the
            // stage1 script that the other four point to.
            var s1 = Enumerable.Range(0, 5).Select(i => New(map, 10f + 4f * i)).ToArray();
            st = s1[0].AddComponent<stage1>();
            s1[1].AddComponent<stage2>().scrip = st;
            s1[2].AddComponent<stage3>().scrip = st;
            s1[3].AddComponent<stage4>().scrip = st;
            s1[4].AddComponent<stage5>().scrip = st;
            // Coins sit at local x 5 and 12, the second between the first two checkpoints.
            coins = new[] { New(map, 5f).AddComponent<Coin>(), New(map, 12f).AddComponent<Coin>() };
            triggers = s1.Concat(coins.Select(c => c.gameObject)).ToList();
            st.plrsc = plr.AddComponent<player>();
            st.plrsc.map = map;
            st.plr = plr;
            st.s1 = s1;
            st.endingT = New();
            st.endingT.SetActive(false);
            st.background = New();
            st.background.AddComponent<SpriteRenderer>();
            // Green falls by a quarter per stage: 1, 0.75, 0.5, 0.25, 0, so yellow through orange
            // to red.
            st.stages = Enumerable.Range(0, 5).Select(i => new Color(1f, 1f - i / 4f, 0f, 1f)).ToArray();
        }
        foreach (var o in objects) o.SendMessage("Start");
    }

    // Enter, Stay or Exit to both sides of a contact, each with the other's collider.
    static void Touch(GameObject other, bool now) {
        bool before = touching.Contains(other);
        if (!now && !before) return;
        string message = !now ? "OnTriggerExit2D" : before ? "OnTriggerStay2D" : "OnTriggerEnter2D";
        if (now) touching.Add(other); else touching.Remove(other);
        other.SendMessage(message, plr.GetComponent<Collider2D>());
        plr.SendMessage(message, other.GetComponent<Collider2D>());
    }

    public static void Frame() {
        Time.deltaTime = 1f / 60f;
        Time.time += Time.deltaTime;
        if (scene == "main") {
            var body = plr.GetComponent<Rigidbody2D>();
            // Horizontal velocity is dropped and x stays 0, so only y moves; gravity takes 0.1635
            // off it each frame.
            body.velocity = new Vector2(0f, body.velocity.y - 9.81f * Time.deltaTime);
            // Explicit Euler step: an upward speed of 8 becomes 7.8365 after gravity and rises
            // about 0.13 in the first frame.
            float y = plr.transform.position.y + body.velocity.y * Time.deltaTime;
            if (y <= 0f) { y = 0f; body.velocity = Vector2.zero; }
            plr.transform.localPosition = new Vector3(0f, y, 0f);
            Touch(ground, y <= 0f);
            // A trigger touches while its world x, map offset plus its own, is within 0.5 of the
            // player at 0: the checkpoint at 10 does so for map x between -10.5 and -9.5.
            foreach (var t in triggers) Touch(t, t.activeSelf && Math.Abs(t.transform.position.x) < 0.5f);
        }
        foreach (var o in objects) o.SendMessage("Update");
        // Clearing the key after one round of Update makes GetKeyDown true for a single frame.
        Input.keyDown = KeyCode.None;
        // A scene change asked for during Update takes effect only after the whole frame has run.
        if (SceneManager.requested != null) Load(SceneManager.requested);
    }

    public static void Do(string word) {
        // A number runs that many frames; esc only sets the key, which acts in the next frame run.
        if (int.TryParse(word, out int n)) for (int i = 0; i < n; i++) Frame();
        else if (word == "esc") Input.keyDown = KeyCode.Escape;
        else if (scene == "menu" && word == "start") {
            // The menu is the first object Load makes; the load then runs at once, not at frame
            // end.
            objects[0].SendMessage("startgame");
            Load(SceneManager.requested);
        } else if (scene == "main" && word is "move" or "nomove" or "jump") plr.SendMessage(word);
        else {
            Console.WriteLine($"'{word}' is no word for the {scene} scene: skipped");
            return;
        }
        if (scene == "menu") {
            Console.WriteLine($"{word,-6} menu");
            return;
        }
        var c = st.background.GetComponent<SpriteRenderer>().color;
        // Coin size is printed as localScale.y over 0.3, so 0.15 shows as 0.50 and 0.3 as 1.00.
        Console.WriteLine($"{word,-6} main map.x {map.transform.position.x:0.00} height {plr.transform.position.y:0.00} stage {st.currentstage} " +
            $"background {c.r:0.00},{c.g:0.00},{c.b:0.00} pitch {plr.GetComponent<AudioSource>().pitch:0.00} coins " +
            string.Join(" ", coins.Select(k => $"{k.transform.localScale.y / 0.3f:0.00}{(k.gameObject.activeSelf ? "" : " hidden")}")) + $" ending {(st.endingT.activeSelf ? "shown" : "hidden")}");
    }
}
