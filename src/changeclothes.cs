/*
 * Entering the trigger shows the clothing UI. When ClothChangePressed is called, the shirt is
 * hidden and the fade object shows for two seconds. Then Dad's outfit texture changes, and the UI
 * and this object turn off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class changeclothes : MonoBehaviour {

	public GameObject ClothChanging2d, shirt, FadeToBlack;
	public GameObject Dad;
	public Texture DadDress;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player"))
		{
			ClothChanging2d.SetActive (true);

		}
	}

	public void ClothChangePressed()
	{
		shirt.SetActive (false);
		StartCoroutine (ShirtchangeDelay ());
	}

	public IEnumerator ShirtchangeDelay()
	{
		FadeToBlack.SetActive (true);
		yield return new WaitForSeconds (2f);
		FadeToBlack.SetActive (false);
		// Index 7 is Dad's eighth child, and it must carry a SkinnedMeshRenderer.
		Dad.transform.GetChild(7).GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_MainTex", DadDress);

		ClothChanging2d.SetActive (false);
		gameObject.SetActive (false);
	}
}
