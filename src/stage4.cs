using UnityEngine;

public class stage4 : MonoBehaviour
{
    public stage1 scrip;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        // Any trigger contact here sets stage 3 on the shared stage1 script.
        scrip.setcurrentstage(3);
    }
}
