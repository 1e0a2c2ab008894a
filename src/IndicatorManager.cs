/*
 * At start, wires the right, left and camera buttons to the matching IndicatorControl methods on
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicatorManager : MonoBehaviour
{
    private IndicatorControl car;

    [System.Serializable]
    public class controlButtons
    {
        public GameObject rightButton;
        public GameObject leftButton;
        public GameObject camButton;
		public GameObject upButton,downBotton;
    }

    public controlButtons buttons;

    // Use this for initialization
    void Start()
    {
        MakeRefrences(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each lambda looks up IndicatorControl at click time, and every call adds listeners, so
    /// wiring the same buttons again makes one click run a toggle more than once.
    /// </summary>
    public void MakeRefrences(GameObject Carselected)
    {
		buttons.rightButton.GetComponent<Button>().onClick.AddListener(() => {
			Carselected.GetComponent<IndicatorControl>().switchRightIndicator();
		});
		
		buttons.leftButton.GetComponent<Button>().onClick.AddListener(() => {
			Carselected.GetComponent<IndicatorControl>().switchLeftIndicator();
		});
		buttons.camButton.GetComponent<Button>().onClick.AddListener(() => {
			Carselected.GetComponent<IndicatorControl>().camSwitch();
		});
    }
}
