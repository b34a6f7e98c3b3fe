using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public GameObject menu;
    public bool active;
    // Start is called before the first frame update
    void Start()
    {
        menu.SetActive(false);
        active = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing works through Time.timeScale, so scripts that step by Time.deltaTime freeze
        // while the menu is open.
        if (Input.GetButtonDown("Start"))
        {
            if (active)
            {
                Time.timeScale = 1;
                menu.SetActive(false);
                active = false;
            }
            else
            {
                Time.timeScale = 0;
                menu.SetActive(true);
                active = true;
            }
        }
        
    }

    public void LoadScene_()
    {
        // Scene indices follow the build settings order; 1 is the scene started from the menu.
        // Time.timeScale outlives the scene, so the pause ends here.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void Pause()
    {
        // Resumes the game from a menu button, mirroring the unpause branch in Update.
        Time.timeScale = 1;
        menu.SetActive(false);
        active = false;
        Debug.Log("Click");
    }
    public void Exit()
    {
        Application.Quit();
    }

    public void Credit()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(2);
    }
}
