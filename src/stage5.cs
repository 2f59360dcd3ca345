using UnityEngine;

public class stage5 : MonoBehaviour
{
    public stage1 scrip;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        // Stage 4 is the final one and makes stage1 show the ending.
        scrip.setcurrentstage(4);
    }
}
