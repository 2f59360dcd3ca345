using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    /// <summary>
    /// Loads the scene named "main" without blocking the menu.
    /// </summary>
    public void startgame() {
        SceneManager.LoadSceneAsync("main");
    }
}
