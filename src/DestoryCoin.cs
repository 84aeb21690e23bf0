using UnityEngine;

public class DestoryCoin : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Only objects tagged "coin" are removed. Every other collider only produces the log line.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        print("heloo trigger");
        if (other.gameObject.tag == "coin")
        {

            print("destory coin");
            Destroy(other.gameObject);
        }
    }
}
