using UnityEngine;

public class cookingCanvasScript : MonoBehaviour {

	public int value, selectedValue;
	public GameObject canvasTwoD;
	public GameObject cookingcanvasTrigger;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		

	}

	/// <summary>
	/// Closes the canvas and its trigger only when the values match; a mismatch does nothing.
	/// </summary>
	public void CompareClickedValues()

	{
		if (value == selectedValue) 
		{
			canvasTwoD.SetActive (false);
			cookingcanvasTrigger.SetActive (false);
		}
			
	}
}
