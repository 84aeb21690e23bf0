/*
 * Shows the splash scene for three seconds of scaled game time, then loads the MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(LoadingDelay());
	
	}

    IEnumerator LoadingDelay(){

        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("MainMenu");

    }
}
