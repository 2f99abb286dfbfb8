/*
 * Keeps running game totals that other scripts increment directly, and every frame mirrors them
 * into text labels along with a pause-aware mm:ss play timer. Start must run first to find the
 * "Timer" label and the UIBehaviour whose Paused flag stops the clock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Statistics : MonoBehaviour
{
    public int totalResourceSpawned;
    public int totalResourceSold;
    public int totalResourcePickedUp;
    public int totalResourceDropped;
    public int totalMoneyEarned;
    public int totalMoneySpent;
    public int totalPlacedBuildings;
    public int totalDestroyedBuildings;

    public GameObject otherFormatedElapsedTime_Text;
    public GameObject totalResourceSpawned_Text;
    public GameObject totalResourceSold_Text;
    public GameObject totalResourcePickedUp_Text;
    public GameObject totalResourceDropped_Text;
    public GameObject totalMoneyEarned_Text;
    public GameObject totalMoneySpent_Text;
    public GameObject totalPlacedBuildings_Text;
    public GameObject totalDestroyedBuildings_Text;

    public float ElapsedTime;
    public TMPro.TextMeshProUGUI FormatedElapsedTime_Text;

    UIBehaviour UIBehaviour;


    public void Start()
	{
        // The timer label is looked up by the object name "Timer", so renaming that object leaves
        // this lookup with nothing to find.
        FormatedElapsedTime_Text = GameObject.Find("Timer").GetComponent<TMPro.TextMeshProUGUI>();
        UIBehaviour = FindAnyObjectByType<UIBehaviour>();

    }

	public void Update()
	{
        if(!UIBehaviour.Paused)
		{
            // Only unpaused frames add time, so the clock freezes while the pause menu is open.
            ElapsedTime += Time.deltaTime;

            // Calculate minutes and seconds from the elapsed time
            int minutes = Mathf.FloorToInt(ElapsedTime / 60f);
            // Example: 125.7 seconds gives minutes 2 and seconds 5, shown as "Time: 02:05"; the 00
            // format pads but does not cap, so 100 minutes prints three digits.
            int seconds = Mathf.FloorToInt(ElapsedTime % 60f);

            // Convert the elapsed time to a formatted string
            FormatedElapsedTime_Text.text = string.Format("Time: {0:00}:{1:00}", minutes, seconds);
        }



        // These labels are rewritten every frame, even while paused, so a changed total shows on
        // the next frame; this label repeats whatever the main timer last showed.
        otherFormatedElapsedTime_Text.GetComponent<TMPro.TextMeshProUGUI>().text = FormatedElapsedTime_Text.text;
        totalResourceSpawned_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalResourceSpawned);
        totalResourceSold_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalResourceSold);
        totalResourcePickedUp_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalResourcePickedUp);
        totalResourceDropped_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalResourceDropped);
        totalMoneyEarned_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalMoneyEarned);
        totalMoneySpent_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalMoneySpent);
        totalPlacedBuildings_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalPlacedBuildings);
        totalDestroyedBuildings_Text.GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(totalDestroyedBuildings);

    }
}
