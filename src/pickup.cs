/*
 * Spins the object every frame. While Time.timeScale equals 1.1, the value move sets during a
 * magnet, it pulls the object toward the object named player once within 400 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class pickup : MonoBehaviour {

    private bool checker;
    public float speed = 10f;
    public GameObject player;
    private Transform temp;
    private bool positionReset;

    void Start () {

        player = GameObject.Find("player");

	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Rotate(new Vector3(0,30,0) * speed);

        if(Time.timeScale == 1.1f){

            if(Vector3.Distance(transform.position, player.transform.position) < 400){


                // MoveTowards moves at most 10 units per frame and never passes the player's
                // position.
                transform.position = Vector3.MoveTowards(transform.position,player.transform.position,10);

            }
            positionReset = true;
        
        }

        if(positionReset){

            positionReset = false;
        }
       




        
	}

    public void MagnetStatus( bool c){

        checker = c;
        
    }
}
