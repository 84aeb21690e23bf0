/*
 * Spawns pairs of cars in front of the player and keeps a rough count of live cars to cap
 * spawning. SetPatchValue picks a layout, and each CarGenerations call places two cars. Their x
 * comes from the position lanes, their y and z from patch marker objects, and their rotation from
 * the player. carCounter rises by 2 per pair and falls through GenerationController for cars
 * lifted above y 1 and through CarInGameCounter, which a trigger elsewhere reaches through
 * SendMessage when it destroys a car.
 */
using UnityEngine;

public class CarGeneration : MonoBehaviour
{
    public GameObject[] carModel;
    public GameObject player;
    private int countPostion;
    public GameObject[] Patch1Position;
    public GameObject[] Patch2Position;
    public GameObject[] Patch3Position;
    private int patchValue;
    private GameObject[] P1Car;
    private GameObject[] P2Car;
    /// <summary>
    /// Index of the next prefab in carModel. It runs 0, 1, 2 and back to 0, so carModel needs at
    /// least three entries.
    /// </summary>
    private int counter;
    private int checker;
    public GameObject[] CarInGame;
    /// <summary>
    /// Live-car estimate compared against 100 before spawning.
    /// </summary>
    private int carCounter;
    /// <summary>
    /// These are the lane x positions. Value 2 places its cars at position[0] and [1].
    /// </summary>
    private float[] position={-101,-127,-153};
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CarGenerations()
    {
        // The cap is checked before adding 2, so a count of 99 still spawns and reaches 101. Any
        // patchValue other than 1, 2 or 3, including the default 0, spawns nothing.
        if (carCounter< 100)
        {
            if (patchValue == 3)
            {
                print("Creat patch one car");
                carCounter = carCounter + 2;
                // Layout 3 puts one car in the lane at -153 level with Patch1Position[0] and one
                // in the lane at -101 level with Patch1Position[1].
                Instantiate(carModel[counter], new Vector3(position[2], Patch1Position[0].transform.position.y, Patch1Position[0].transform.position.z), player.transform.rotation);

                counter++;
                // Wraps after the third prefab: index 2 becomes 3 here, so it resets to 0.
                if (counter >= 3)
                {
                    counter = 0;
                }
                Instantiate(carModel[counter], new Vector3(position[0], Patch1Position[1].transform.position.y, Patch1Position[1].transform.position.z), player.transform.rotation);
                counter++;
                if (counter >= 3)
                {
                    counter = 0;
                }

                checker = 1;

            }


            else if (patchValue == 1)
            {
                for (int i = 0; i < 2; i++)
                {

                    // Layout 1 puts both cars in the middle lane at -127, at the depths of
                    // Patch3Position[0] and [1].
                    Instantiate(carModel[counter], new Vector3(position[1], Patch3Position[i].transform.position.y, Patch3Position[i].transform.position.z), player.transform.rotation);
                    counter++;
                    if (counter >= 3)
                    {
                        counter = 0;
                    }

             
                }
                carCounter = carCounter + 2;
            }
            else if (patchValue == 2)
            {
                for (int i = 0; i < 2; ++i)
                {

                    // Loop index i picks both the lane and the marker, so car 0 goes to x -101 at
                    // Patch2Position[0] and car 1 to x -127 at Patch2Position[1].
                    Instantiate(carModel[counter], new Vector3(position[i], Patch2Position[i].transform.position.y, Patch2Position[i].transform.position.z), player.transform.rotation);
                    counter++;
                    if (counter >= 3)
                    {
                        counter = 0;
                    }
                }
                carCounter = carCounter + 2;


            }
        }
    }

    public void SetPatchValue(int val)
    {
        patchValue = val;
    }

    public void SetSpeed(float s)
    {

    }

    public void GenerationController()
    {
        CarInGame = GameObject.FindGameObjectsWithTag("localCar");
        foreach (GameObject g in CarInGame)
        {
            // A tagged car higher than 1 on y is taken as knocked out of play. It is destroyed
            // after 0.5 s and removed from the count at once.
            if (g.transform.position.y > 1)
            {
                Destroy(g, 0.5f);
                carCounter--;
            }
        }
    }
    /// <summary>
    /// Invoked by name through SendMessage, so the method name must stay as it is.
    /// </summary>
    public void CarInGameCounter()
    {
        carCounter--;
    }
}
