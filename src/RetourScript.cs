/*
 * Button handlers, each loading one scene by build index: 0 from Retour, 1 from LoadScene_, 2 from
 * Credit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RetourScript : MonoBehaviour
{
    public void Retour()
    {
        SceneManager.LoadScene(0);
    }

    public void LoadScene_()
    {
        SceneManager.LoadScene(1);
    }

    public void Credit()
    {
        SceneManager.LoadScene(2);
    }
}
