/*
 * Handlers for menu buttons. Two of them toggle a panel between shown and hidden by flipping its
 * active state. The others load a scene by name, open a web page in the system browser, or quit
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BasicInteractives : MonoBehaviour
{   
    public GameObject QuitOptionsUI;
    public GameObject PlayOptionsUI;

    public void playOptions()
    {
        PlayOptionsUI.SetActive(!PlayOptionsUI.activeSelf);
    }
    public void startGame()
    {
        SceneManager.LoadScene("StandardWorld");
    }
    public void startDevMode()
    {
        SceneManager.LoadScene("DevWorld");
    }
    public void openSurvey()
    {
        Application.OpenURL("https://survey.example/form");
    }
    public void quitOptions()
    {
        QuitOptionsUI.SetActive(!QuitOptionsUI.activeSelf);
    }
    public void quitToDesktop()
    {
        // Application.Quit has no effect while running inside the Unity editor.
        Application.Quit();
    }
    public void quitToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
