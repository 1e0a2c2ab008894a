/*
 * Picks a distress message by the current scene index and types it into a UI Text one character
 * every 0.1 seconds, then shows an OK button one second after the last character. Start fills the
 * message array, selects an entry and launches a coroutine that restarts itself, with each pass
 * advancing the shared counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ObjectiveText : MonoBehaviour
{
    private string[] objectives;
    public Text objtext;
    private string objective;
    public GameObject help;
    public GameObject okButton;
    private int counter;

    // Use this for initialization
    void Start()
    {
        objectives = new string[]
        {
            "The City Heights, Western Town is on fire, please help.",
            "New Euro Tower, 3rd floor is on fire, please reach us.",
            "My Car is burning on Bridge Road near The Country Bank.",
            "25 Middle town is on fire, please help.","Help! Help! Brown's Business Center is on Fire.",
            "We are burning in 30D, Town Hall, please save us.",
            "Got a car accident & FIre on Eastern Bridge Road",
            "Fire! Fire! Please save my house 113H Garden Town.",
            "Hey please, Blue Mall is on Fire",
            "Aah! Save us from burnnig, 46, N block Modern Town."
        };

        // Scene index 4 picks the first message, so scenes 4 through 13 cover all ten messages.
        objective = objectives[Application.loadedLevel-4];
        
        counter = 0;

        StartCoroutine(delaytext());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator delaytext()
    {
        yield return new WaitForSeconds(0.1f);
        // If the component is disabled, typing stops early but the button still appears.
        if (counter < objective.Length && enabled == true)
        {
            // Appends to the existing text, so anything already in the Text field stays in front.
            objtext.text += objective[counter];
            counter++;
            StartCoroutine(delaytext());
        }
        else
        {
            // Started by name, so this string must match the method below.
            StartCoroutine("delayfordisappear");

        }
    }

    IEnumerator delayfordisappear()
    {
        yield return new WaitForSeconds(1f);

        okButton.SetActive(true);
    }
}
