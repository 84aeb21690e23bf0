using UnityEngine;


public class patches : MonoBehaviour {

    public GameObject[] trans;   
    public GameObject trans2;
    private int length;
    private int i;
    private int start;

	// Use this for initialization
	void Start () {

        // Collects only the localCar objects present when this starts.
        trans = GameObject.FindGameObjectsWithTag("localCar");
        length = trans.Length;
       
	}
	
	// Update is called once per frame
	void Update () {

	}
}
