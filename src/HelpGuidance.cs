/*
 * Shows one help topic at a time: each switch hides all four topic objects first, then activates
 * the chosen one.
 */
using UnityEngine;

public class HelpGuidance : MonoBehaviour
{
    public GameObject Topic1;
    public GameObject Topic2;
    public GameObject Topic3;
    public GameObject Topic4;

    public void switchTopic1()
    {
        Reset();
        Topic1.SetActive(true);
    }
    public void switchTopic2()
    {
        Reset();
        Topic2.SetActive(true);
    }
    public void switchTopic3()
    {
        Reset();
        Topic3.SetActive(true);
    }
    public void switchTopic4()
    {
        Reset();
        Topic4.SetActive(true);
    }
    /// <summary>
    /// Unity also calls a method with this name in the editor when the component is added or reset.
    /// </summary>
    void Reset()
    {
        Topic1.SetActive(false);
        Topic2.SetActive(false);
        Topic3.SetActive(false);
        Topic4.SetActive(false);
    }
}
