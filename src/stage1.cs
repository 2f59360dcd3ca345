/*
 * Holds the stage index, which is 0 from its own trigger and 1 to 4 from the other stage triggers.
 * Each frame it fades the background between adjacent stage colours by progress through the
 * current segment. From stage 0 it scales speed and pitch, and from stage 1 the jump force, by the
 * player's remaining distance to s1[4] over the full span. Reaching stage 4 shows endingT.
 */
using UnityEngine;

public class stage1 : MonoBehaviour
{
    public int currentstage;
    public GameObject endingT, plr, background;
    public GameObject[] s1;
    public player plrsc;

    SpriteRenderer bgrenderer;
    public Color[] stages;

	public stage1() {
		currentstage = -1;
	}

	void Start() {
        bgrenderer = background.GetComponent<SpriteRenderer>();
        bgrenderer.color = stages[0];
    }

    void Update() {
        if (currentstage > -1 && currentstage < 4) {
            // The ratio is the player's distance from s1[currentstage] divided by the segment's
            // length: 3 of 10 units gives 0.3. Color.Lerp clamps values above 1.
            float dist = Vector3.Distance(s1[currentstage].transform.position, plr.transform.position) / Vector3.Distance(s1[currentstage].transform.position, s1[currentstage + 1].transform.position);
            bgrenderer.color = Color.Lerp(stages[currentstage], stages[currentstage+1], dist);
        }

        if (currentstage >= 0) {
            // At 2 units left of a 10-unit span, dist is 0.2, giving nextmdelta 0.6 and pitch
            // 0.44.
            float dist = Vector3.Distance(s1[4].transform.position, plr.transform.position) / Vector3.Distance(s1[0].transform.position, s1[4].transform.position);
            plrsc.slowmove(dist);
            plrsc.slowsound(dist);
        }
        if (currentstage >= 1) {
            float dist = Vector3.Distance(s1[4].transform.position, plr.transform.position) / Vector3.Distance(s1[0].transform.position, s1[4].transform.position);
            plrsc.slowjump(dist);
        }
        if (currentstage == 4) {
            endingT.SetActive(true);
        }
    }

    public void setcurrentstage(int x) {
        currentstage = x;
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        currentstage = 0;
    }
}
