/*
 * Moves a car along its own -Z every physics step at the current speed and changes speeds when two
 * cars tagged "localCar" touch. Start, each collision callback and SetSpeed start a SpeedUp
 * coroutine, so several may run at once, and each writes 4 two scaled seconds after it began.
 */
using UnityEngine;

public class CarAutomoving : MonoBehaviour
{
    public Rigidbody rb;
    public float speed; 
    private Ray rayRight;
    private Ray rayLeft;
    private Ray rayforword;
    private RaycastHit hit;
    private Vector3 rayOrigin;
    // Use this for initialization
    void Start()
    {
        speed = 1;
        StartCoroutine(SpeedUp());
    }

    void FixedUpdate()
    {
        rayOrigin = transform.position;
        rayOrigin.y = 0.5f + rayOrigin.y;
        rayLeft =new Ray(rayOrigin,Vector3.left);
        rayRight =new Ray(rayOrigin,Vector3.right);
        rayforword = new Ray(rayOrigin,Vector3.forward);
        Debug.DrawRay(rayOrigin,Vector3.left* 20);
        Debug.DrawRay(rayOrigin,Vector3.forward * 50);
        Debug.DrawRay(rayOrigin,Vector3.right * 20);
        // Translate works in local space and moves speed units per physics step, not per second:
        // at speed 4 with a 0.02 s step the car covers 200 units a second.
        transform.Translate(-Vector3.forward * speed);
           

        
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "localCar")
        {
            speed = 3;
            // On first contact this car drops to 3 and the other jumps to 6 (3 * 2), until their
            // pending SpeedUp calls write 4.
            other.gameObject.GetComponent<CarAutomoving>().SetSpeed(speed* 2);
            StartCoroutine(SpeedUp());
        }
    }

    private void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == "localCar")
        {
            // Runs on every physics step of contact, so the other car's speed is reset to this
            // car's speed plus 2 each step and another SpeedUp starts each time.
            other.gameObject.GetComponent<CarAutomoving>().SetSpeed(speed + 2);
            StartCoroutine(SpeedUp());
        }
    }

    public void SetSpeed(float s)
    {
        speed = s;
        StartCoroutine(SpeedUp());
    }

    private  System.Collections.IEnumerator SpeedUp()
    {
        yield return new WaitForSeconds(2);
        speed = 4;
     
    }
}
