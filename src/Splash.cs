using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (loadScene ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void gotoscene1() {

	}
	/// <summary>
	/// After 12 seconds loads the scene "Sample", which must be in the build settings.
	/// </summary>
	IEnumerator loadScene()
	{
		yield return new WaitForSeconds (12.0f);
		Application.LoadLevel ("Sample");
			
	}

}
