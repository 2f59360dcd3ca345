/*
 * Pulses the coin's scale between about half and full size; when the player touches it, it plays
 * the main camera's sound and deactivates itself once that sound stops.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    bool pickedup;
    AudioSource AS;
    float ds, size;

	public Coin() {
		size = 1f;
		ds = 0.2f;
	}

	private void Start() {
        AS = Camera.main.GetComponent<AudioSource>();
	}

	private void Update() {
		// Reversing ds at either bound makes size bounce, possibly overshooting by one frame's
		// step.
		if (size >= 1f || size <= 0.5) {
			ds = -ds;
		}
		size += ds * Time.deltaTime;
		transform.localScale = new Vector3(size * 0.06f, size * 0.3f, 1f);
		if (pickedup && !AS.isPlaying) {
			gameObject.SetActive(false);
		}
	}

	private void OnTriggerEnter2D( Collider2D collision) {
		if (collision.gameObject.CompareTag("Player")) {
			AS.Play();
			pickedup = true;
		}
	}
}
