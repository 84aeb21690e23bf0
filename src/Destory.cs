using UnityEngine;

public class Destory : MonoBehaviour
{
    private int counter;
    public GameObject manager;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// When a car enters, the manager's count is lowered before the car is destroyed. manager must
    /// have a CarInGameCounter method.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        print("heloo trigger");
        if (other.gameObject.tag == "localCar")
        {
            manager.SendMessage("CarInGameCounter");
            print("destory");
            Destroy(other.gameObject);
        }
    }
}
