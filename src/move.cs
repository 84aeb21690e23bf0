/*
 * Drives the player's car along a three-lane road each physics step and handles whatever it
 * touches. OnLeft and OnRight only set up a lane slide: flags, start and end positions and a lerp
 * counter. FixedUpdate then carries the slide out over several steps. Trigger contacts move road
 * pieces and checkpoints further ahead, ask LocalCarsGen for traffic, collect coins, and start
 * magnet and power-up effects that coroutines undo later. Collisions with traffic either blast the
 * car away during a power-up or cost speed and health, and send GameOver to UIManager when health
 * runs low.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class move : MonoBehaviour {
    /// <summary>
    /// While true and no slide is running, FixedUpdate moves the car forward. A left slide clears
    /// it and the end of any slide sets it again.
    /// </summary>
    private bool up = true;
    public GameObject[] checkPoint;
    public GameObject[] patche;
    private int counter;
    private bool left;
    private bool right;
    public GameObject LocalCarsGen;
    /// <summary>
    /// Lane x positions, 26 apart. Index 0 has the highest x and matches lineNO 2, and index 2
    /// matches lineNO 0, as the edge checks in FixedUpdate set them.
    /// </summary>
    private float[] position = new float[]{-101,-127,-153};
    private Vector3 startPos;
    private Vector3 endPos;
    private float currentTime;
    public float speed;
    public Vector3 increaseValues = new Vector3(0.1f, 0, 0.1f);
    private int patchCounter = 1;
    private float distance = 26;

    private float lerpTime = 2;
    private float rightCounter;
    private Rigidbody rb;
    private float coverDistance;
    private int lineNumber;
    private float leftCounter;
    private int coinCounter;
    private int lineNO;
    public Text coinText;
    public GameObject[] listCoin;
    private int roadCycle;
    private bool magnetStatus;
    public GameObject powerUp;
    public GameObject Magnet;
    public Transform[] coinPosition;
    private int patchchecker = 1;
    private RaycastHit hit;
    public Text Miles;
    private SoundController soundController;
    public GameObject DustEffect;
    public GameObject PowerUpEffect;
    private bool powerEffect = false;
    public GameObject Coin;
    /// <summary>
    /// Name of the last checkpoint trigger counted, so entering triggers with the same name twice
    /// in a row recycles only one piece.
    /// </summary>
    private string lastPatchName= "p0";
    public GameObject[] PowerEffect;
    public GameObject[] HealthImage;
    /// <summary>
    /// Each non-powered hit decrements this and then hides HealthImage[health], so that array needs
    /// indices up to 3.
    /// </summary>
    private int health = 4;
    public GameObject UIManager;
    public GameObject DestoryText;



    void Start () {

        rb = GetComponent<Rigidbody>();
        coinCounter = 0;
        coinText.text = coinCounter.ToString();
        // Looked up by scene name, replacing any Inspector assignment.
        powerUp = GameObject.Find("powerUp");
        Magnet = GameObject.Find("Magnet");

        // coinPosition must be at least as long as listCoin.
        for (int i = 0; i < listCoin.Length; i++) {
            coinPosition[i] = listCoin[i].transform;

        }
        Miles.text = "0";


        soundController = FindObjectOfType<SoundController>();
        soundController.StopMusicPlay();
        soundController.BackGround();


	}

    void FixedUpdate () {


        // Distance shown is world z divided by 10, so z 1234 shows 123.4.
        Miles.text = (transform.position.z / 10).ToString();

        // Snaps x back onto an outer lane, ends a slide that reached it, and sets lineNO to that
        // edge's number.
        if(transform.position.x >= position[0]){
            
            right = false;
            lineNO = 2;
            transform.position = new Vector3(position[0],transform.position.y,transform.position.z);
        }else if(transform.position.x <= position[2]){

            left = false;
            transform.position = new Vector3(position[2],transform.position.y,transform.position.z);
            lineNO = 0;

        }

        // A left slide adds 0.15 before the lerp and 0.2 after it, so the lerp uses 0.15, 0.5 and
        // 0.85 and the counter reaches 1.05. The fourth step ends the slide, and Vector3.Lerp
        // clamps the 1.15 it then uses, landing on endPos.
        if(left){
            
            up = false;
            if(leftCounter >= 1){
                leftCounter = 1;
                left = false;

                up = true;
                transform.Translate(-Vector3.forward * speed);
                lineNO--;
                if(lineNO <= -1){
                    lineNO = 0;
                }

            }
            leftCounter += 0.15f;
            Vector3 tempPos  = Vector3.Lerp(startPos,endPos,leftCounter);
            if(tempPos.x >= position[2]){

                transform.position = tempPos + ( -Vector3.forward * speed );
                leftCounter = leftCounter + 0.2f;
                transform.Translate(-Vector3.forward * speed);

            }else{

                transform.Translate(-Vector3.forward * speed);

            }
           
        }else if(right){

            // A right slide lerps with the counter before adding 0.2, so t goes 0, 0.2, 0.4, 0.6,
            // 0.8. The slide ends when the counter reaches 1, unless the edge check ends it first.
            if(rightCounter >= 1){
                
                rightCounter = 1;
                right = false;
                 up = true;
                lineNO++;
                transform.Translate(-Vector3.forward * speed);
                if( lineNO >= 2){
                    lineNO = 2;
                }
            }
            Vector3 tempPos  = Vector3.Lerp(startPos,endPos,rightCounter);
            transform.position = tempPos + ( -Vector3.forward * speed );
            rightCounter = rightCounter + 0.2f;
            transform.Translate(-Vector3.forward * speed);

        }else if(up){
            // Translate defaults to local space, so this moves along the car's own -z by speed
            // units per physics step.
            transform.Translate(-Vector3.forward * speed);
        }


	}

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "checkpoint") {

            if(other.gameObject.name != lastPatchName){
                // Moves the piece just passed 1510 units further along z so it is reused ahead.
                // counter walks patche indices 0 to 3.
                patche[counter].transform.position = patche[counter].transform.position + new Vector3(0,0,1510);
                counter++;
                patchchecker++;
                lastPatchName = other.gameObject.name;
                  
                // Each full cycle of four pieces increments roadCycle. Cycle 2 hides the magnet and
                // the power-up. From cycle 3 on, every cycle swaps them between the outer lanes
                // and shows them again.
                if (counter > 3) {
                    counter = 0;
                    
                    roadCycle++;


                    if(roadCycle == 2){

                        Magnet.SetActive(false);
                        powerUp.SetActive(false);

                    }
                      
                    if(roadCycle >= 3){

                        // Exact float comparison on the magnet's x: if it sits on neither outer
                        // lane, neither branch runs. The power-up takes the magnet's y and z.
                        if(Magnet.transform.position.x == position[0]){

                            Magnet.transform.position = new Vector3(position[2],Magnet.transform.position.y,Magnet.transform.position.z);
                            powerUp.transform.position = new Vector3(position[0],Magnet.transform.position.y,Magnet.transform.position.z);

                            Magnet.SetActive(true);
                            powerUp.SetActive(true);


                        }else if(Magnet.transform.position.x == position[2]){

                            Magnet.transform.position = new Vector3(position[0],Magnet.transform.position.y,Magnet.transform.position.z);
                            powerUp.transform.position = new Vector3(position[2],Magnet.transform.position.y,Magnet.transform.position.z);

                            Magnet.SetActive(true);
                            powerUp.SetActive(true);

                        }

                    }
                       

                }


            }

            


        } else if (other.gameObject.tag == "1" || other.gameObject.tag == "2" || other.gameObject.tag == "3") {

            

            // patchCounter cycles 1, 2, 3, 1. The tag itself, parsed to 1 to 3, is what gets sent
            // on.
            patchCounter++;
            if (patchCounter > 3) {
                patchCounter = 1;
            }

            int tempNumber;
            int.TryParse(other.gameObject.tag,out tempNumber) ;
            print("After int convert" + tempNumber);

            // The patch number is sent before CarGenerations is asked to run.
            LocalCarsGen.SendMessage("SetPatchValue",tempNumber);
            LocalCarsGen.SendMessage("CarGenerations");
       
        }
        else if(other.gameObject.tag == "coin") {

            soundController.CoinPickUP();
            other.gameObject.SetActive(false);
            coinCounter++;
            coinText.text = coinCounter.ToString();
            

        }else if(other.gameObject.tag == "Magnet"){

            other.gameObject.SetActive(false);
            
            // StopCoroutine with a string stops only coroutines started by string, so the restart
            // uses the name too, and a second magnet restarts the wait. A timeScale of 1.1 is what
            // pickup checks to pull coins in.
            StopCoroutine("MangetDurration");
            Time.timeScale = 1.1f;            
            StartCoroutine("MangetDurration");
            
        }else if(other.gameObject.tag == "powerUp"){

            soundController.PoweUp();
            DestoryText.SetActive(true);
          
            other.gameObject.SetActive(false);
            powerEffect = true;


            foreach(GameObject temp in PowerEffect){

                temp.SetActive(true);

            }


            // Speed 6 holds until PowerUp sets 5 four seconds later. powerEffect makes traffic
            // collisions blast cars instead of costing health.
            speed = 6;
            StartCoroutine(PowerUp());


        }else if(other.gameObject.tag == "checkPoint"){

            print("checkPoint");
            // SendMessage calls TimerAdd on components of this GameObject, and timer.TimerAdd
            // restarts its countdown. This tag differs from the lowercase checkpoint tag above.
            gameObject.SendMessage("TimerAdd");
            CoinGeneration(other.gameObject);
            StartCoroutine(CheckPoint(other.gameObject));

        }
        
    }

    IEnumerator CheckPoint(GameObject other){

        soundController.LevelClear();

        yield return new WaitForSeconds(2);
        // 3020 is twice the 1510 road-piece step, so after two seconds the checkpoint reappears
        // further down the road.
        other.transform.position = new Vector3(other.transform.position.x,other.transform.position.y,other.transform.position.z + 3020);


    }

    IEnumerator MangetDurration(){
                        
        // WaitForSeconds counts scaled time, so at timeScale 1.1 these ten seconds take about 9.1
        // real seconds.
        yield return new WaitForSeconds(10);          
        magnetStatus = false;            
        for (int i = 0; i < listCoin.Length; i++) {

            Time.timeScale = 1f;

        }   

    }

    IEnumerator PowerUp(){

       yield return new WaitForSeconds(4);
       speed = 5;
       powerEffect = false;
        foreach(GameObject temp in PowerEffect){

                temp.SetActive(false);

            }
        DestoryText.SetActive(false);

    }

    void OnCollisionEnter(Collision other) {


        print("local car collision");
        if (other.gameObject.tag == "localCar") {

            if(powerEffect == true){

                
                soundController.BlastSound();              

                GameObject temp = Instantiate(DustEffect,other.gameObject.transform.position,transform.rotation) as GameObject;
                // Parented to the hit car so the dust follows it while it is flung.
                temp.transform.parent = other.gameObject.transform;
                
                // Constraints are cleared so the impulse can launch and spin the car: force 4000
                // from the player's position, radius 100, upward modifier 1000.
                other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                other.gameObject.GetComponent<Rigidbody>().AddExplosionForce(4000,transform.position,100,1000,ForceMode.Impulse);
                // Four seconds later the car is destroyed, powerEffect ends and speed returns to
                // 5.
                StartCoroutine(localCar(other.gameObject));
                           


            }else{
                other.gameObject.GetComponent<CarAutomoving>().SetSpeed(4);
                speed = 2;
                // Health goes 4 to 3, 2, 1 over three hits, hiding images 3, 2 and 1. The third
                // hit sends GameOver.
                health --;
                HealthImage[health].SetActive(false);
                if(health <= 1){
                    UIManager.SendMessage("GameOver");

                }
                // Speed 2 holds for two seconds, then becomes 5 outright, whatever it was before.
                StartCoroutine(ResumeSpeed());
            }
            
      
        }

     }

    IEnumerator localCar(GameObject temp){

        yield return new WaitForSeconds(4);
        Destroy(temp, 0);
        powerEffect = false;
        speed = 5;

    }

    IEnumerator ResumeSpeed(){

        yield return new WaitForSeconds(2);
        speed = 5;

    }

    public void CoinGeneration(GameObject checkPointPosition){
        
        // Six coins are placed 50 apart from 550 ahead of the checkpoint at height 2, so
        // checkpoint z 1000 gives coins at 1550 to 1800. Random.Range with ints excludes the max,
        // so the lane is position[0] or position[1].
        float length =  checkPointPosition.transform.position.z + 500;
        int positionIndex = UnityEngine.Random.Range(0,2);
        for(int i = 0 ; i < 6; i ++){

            length = length + 50;   
            Instantiate(Coin,new Vector3(position[positionIndex],2,length),Coin.transform.rotation);

        }
        

    }

    /// <summary>
    /// Starts a slide toward the next lower-x lane, ending 25 units further in z and 1 unit above
    /// that lane's x. In lane 0 it only steps forward.
    /// </summary>
    public void OnLeft(){
        leftCounter = 0;
        startPos = transform.position;

         if(lineNO == 0){
            transform.Translate(-Vector3.forward * speed);
            left = false;
        }else if(lineNO == 2){
            left = true;
            endPos = new Vector3(position[1],transform.position.y,transform.position.z + 25) + Vector3.right;
        }else if(lineNO == 1){

            left = true;
            endPos = new Vector3(position[2],transform.position.y,transform.position.z + 25) + Vector3.right;

        }
        

    }

    /// <summary>
    /// Mirrors OnLeft toward higher x. In lane 2 it only steps forward.
    /// </summary>
    public void OnRight(){

        rightCounter = 0;
        startPos = transform.position;
        if(lineNO == 0){
            
            right = true;
            endPos = new Vector3(position[1],transform.position.y,transform.position.z + 25) + Vector3.right;

        }else if(lineNO == 1){

            right = true;
            endPos = new Vector3(position[0],transform.position.y,transform.position.z + 25) + Vector3.right;

        }else if(lineNO == 2){
            transform.Translate(-Vector3.forward * speed);
            right = false;
        }


    }

    /// <summary>
    /// Lets FixedUpdate resume plain forward motion once no slide is running.
    /// </summary>
    public void OfRight(){

        up = true;

    }

     public void OfLeft(){

        up = true;

    }


}
