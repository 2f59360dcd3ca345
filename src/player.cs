/*
 * Simulates running by sliding the map left in camera space while the player stays put, and allows
 * jumps only while touching some trigger. Stage scripts call the slow methods every frame to scale
 * the next speed, the jump force and the pitch. move() applies the stored speed, and nomove() lets
 * the map coast to a stop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player : MonoBehaviour
{
    public GameObject map;
    public float defjump, defmdelta;

    bool Jenabled, Menable;
    AudioSource AS;
    float mapstartx, mdelta, nextmdelta;
    Rigidbody2D rgbd;
    Vector2 jumpf;

    public player() {
        defjump = 400f;
        defmdelta = 5f;
    }

    void Start() {
        AS = GetComponent<AudioSource>();
        rgbd = GetComponent<Rigidbody2D>();
        jumpf = new Vector2(0f, defjump);
        mapstartx = map.transform.position.x;
        mdelta = 0f;
        nextmdelta = defmdelta;
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            backtomenu();
        }
        if (Menable) {
            map.transform.Translate(Vector3.left * mdelta * Time.deltaTime, Camera.main.transform);
        } else {
            // The map coasts, losing defmdelta per second, so a speed of 3 stops in 0.6 seconds.
            if (mdelta > 0) {
                map.transform.Translate(Vector3.left * mdelta * Time.deltaTime, Camera.main.transform);
                mdelta -= defmdelta * Time.deltaTime;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        Jenabled = true;
    }

    void OnTriggerStay2D(Collider2D collision) {
        Jenabled = true;
    }
    void OnTriggerExit2D(Collider2D collision) {
        Jenabled = false;
    }

    public void jump() {
        if (Jenabled) {
            // Clearing velocity first makes jump height depend only on jumpf, not on the current
            // fall.
            rgbd.velocity = Vector2.zero;
            rgbd.AddForce(jumpf);
        }
    }

    public void slowjump(float percent) {
        jumpf = new Vector2(0f, defjump*percent);
    }
    public void slowmove(float percent) {
        // With the default of 5, percent 1 gives 3 and percent 0.5 gives 1.5; it takes effect at
        // the next move().
        nextmdelta = (defmdelta-2) * percent;
    }
    public void slowsound(float percent) {
        AS.pitch = Mathf.Lerp(0.3f, 1f, percent);
    }

    public void move() {
        Menable = true;
        mdelta = nextmdelta;
    }
    public void nomove() {
        Menable = false;
    }
    public void backtomenu() {
        SceneManager.LoadSceneAsync("menu");
    }
}
