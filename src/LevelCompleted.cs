using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no code of its own. Any behaviour comes from BaseUI.
/// </summary>
public class LevelCompleted : BaseUI
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

   
}
