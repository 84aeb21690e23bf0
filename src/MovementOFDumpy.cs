using UnityEngine;

public class MovementOFDumpy : MonoBehaviour
{
    private Rigidbody rb;
    public float speed;
    private GameObject player;
	// Use this for initialization
	void Start ()
    {
        speed = 6;
          // Needs an object named exactly "player" in the scene.
          player = GameObject.Find("player");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Every frame the object is pinned to the middle lane (x -127, y 0), 2 units behind the
        // player's local z.
        transform.position = new Vector3(-127, 0, player.transform.localPosition.z-2);

    }
    
}
