/*
 * Drives the in-game menus from the keyboard and owns the Paused flag that other scripts read to
 * stop their own work. Build, help and shop panels share one InUI flag and unlock the cursor while
 * open, while the break panel toggles on its own. Escape first closes any open panel and otherwise
 * toggles the pause menu, which also flips depth of field on the camera's post-process volume.
 * Keys are ignored while the active scene is the one named "MainMenu".
 */
using UnityEngine;

public class UIBehaviour : MonoBehaviour
{
    public bool InUI;
    /// <summary>
    /// Paused is flipped only by Pause, so two calls restore the original state.
    /// </summary>
    public bool Paused;

    public GameObject OnScreenUI;
    public GameObject PauseUI;
    public GameObject BuildUI;
    public GameObject BreakUI;
    public GameObject HelpUI;
    public GameObject ShopUI;

    public UnityEngine.Rendering.PostProcessing.PostProcessVolume PPV;
    public UnityEngine.Rendering.PostProcessing.DepthOfField DOF;

    AudioSource AudioSource;
    public AudioClip UIToggleSFX;

    void Start()
	{
        PPV = GameObject.Find("Main Camera").GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>();

        // DOF is taken from the camera profile's existing settings; Pause flips its active flag
        // rather than setting a value.
        PPV.profile.TryGetSettings(out DOF);

        AudioSource = transform.GetComponent<AudioSource>();
    }

	void Update()
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene() != UnityEngine.SceneManagement.SceneManager.GetSceneByName("MainMenu"))
		{
            // Menu keys are ignored while paused, leaving Escape below as the only key that works.
            if (!Paused)
            {
                // The B, H and Tab toggles share the single InUI flag, so while one menu is open
                // any of the three keys closes it.
                if (Input.GetKeyDown(KeyCode.B))
                {
                    if (!InUI)
                    {
                        BuildUI.SetActive(true);
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                    }
                    else
                    {
                        BuildUI.SetActive(false);
                        HelpUI.SetActive(false);
                        ShopUI.SetActive(false);
                        Cursor.visible = false;
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                    InUI = !InUI;
                    // The on-screen HUD is hidden when a panel opens and shown again when it
                    // closes, by flipping its current state.
                    OnScreenUI.SetActive(!OnScreenUI.activeSelf);

                    AudioSource.PlayOneShot(UIToggleSFX);
                }

                if (Input.GetKeyDown(KeyCode.V))
                {

                    // The break panel ignores InUI and leaves the cursor alone, so it can be open
                    // alongside another panel.
                    BreakUI.SetActive(!BreakUI.activeSelf);
                    OnScreenUI.SetActive(!OnScreenUI.activeSelf);

                    AudioSource.PlayOneShot(UIToggleSFX);
                }

                if (Input.GetKeyDown(KeyCode.H))
                {
                    if (!InUI)
                    {
                        HelpUI.SetActive(true);
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                    }
                    else
                    {
                        HelpUI.SetActive(false);
                        BuildUI.SetActive(false);
                        ShopUI.SetActive(false);
                        Cursor.visible = false;
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                    InUI = !InUI;
                    OnScreenUI.SetActive(!OnScreenUI.activeSelf);

                    AudioSource.PlayOneShot(UIToggleSFX);
                }

                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    if (!InUI)
                    {
                        ShopUI.SetActive(true);
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                    }
                    else
                    {
                        ShopUI.SetActive(false);
                        BuildUI.SetActive(false);
                        HelpUI.SetActive(false);
                        Cursor.visible = false;
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                    InUI = !InUI;
                    OnScreenUI.SetActive(!OnScreenUI.activeSelf);

                    AudioSource.PlayOneShot(UIToggleSFX);
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (InUI)
                    {
                        EscapeUI();
                        // Returning here matters: EscapeUI has just cleared InUI, so without it
                        // the check below would also open the pause menu on the same key press.
                        return;
                    }
                }
            }

            // Reached both while playing and while paused, so Escape both opens and closes the
            // pause menu.
            if (Input.GetKeyDown(KeyCode.Escape) && !InUI)
			{
				Pause();
			}
		}
	}

    public void EscapeUI()
	{
        // Unlike the key toggles, this sets every panel to a fixed state, so it recovers from any
        // mix of open panels.
        OnScreenUI.SetActive(true);
        BuildUI.SetActive(false);
        BreakUI.SetActive(false);
        HelpUI.SetActive(false);
        ShopUI.SetActive(false);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        InUI = false;

        AudioSource.PlayOneShot(UIToggleSFX);
    }

    public void Pause()
	{
        OnScreenUI.SetActive(!OnScreenUI.activeSelf);
        PauseUI.SetActive(!PauseUI.activeSelf);
        Cursor.visible = !Cursor.visible;
        DOF.active = !DOF.active;
        Paused = !Paused;
        // The lock mode follows the new Paused value: free cursor while paused, locked otherwise.
        if (Paused)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        if (!Paused)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }

        AudioSource.PlayOneShot(UIToggleSFX);
    }
}
