/*
 * Counts down LimtTime, from levelTime[0], in whole seconds since the last reset and shows what
 * remains. TimerAdd restarts the count and shows a notice for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timer : MonoBehaviour {

     public Text timeText;

    private float time;
    public float[] levelTime;
    private float startTime;
    private float levelNo;
    private bool checker;
    private float t;
    private float LimtTime;
    public  GameObject UIManager;
    private float remainTimer;
    public GameObject TimeAdderText;
    public GameObject DestoryText;


	// Use this for initialization
	void Start () {

        time = Time.time;
        timeText.text = "0 : 0";
        startTime = Time.time;
        LimtTime = levelTime[0];    	
	}



	
	// Update is called once per frame
	void Update () {
		t = Time.time - time;

        float minutes = ((int)t / 60);
        float seconds = ((int)t % 60);

        // Example: LimtTime 60 and t 12.7 give minutes 0 and seconds 12, so 48 is shown.
        float newTime = LimtTime - (minutes * 60 + seconds);
        int newTimer = (int)newTime;

        remainTimer = newTimer; 
        
        // Game over fires once the shown value reaches 1. It stops time, so it is sent only once.
        if(newTimer <= 1 && Time.timeScale != 0){
            UIManager.SendMessage("GameOver");

        }

        timeText.text = newTimer.ToString();


        

	}

    public  void Checker(bool c){
        checker = c;
    }

    public void TimerAdd(){

        // Resetting the reference time brings back the full LimtTime rather than adding to what
        // remains. remainTimer is only printed.
        time = Time.time;
        print("Remaining Time" + remainTimer);
        TimeAdderText.GetComponent<Text>().text = "Time add ";
        DestoryText.SetActive(false);
        TimeAdderText.SetActive(true);
        StartCoroutine(TimerAdderTextDurration());
    
    }

    IEnumerator TimerAdderTextDurration(){

        yield return new WaitForSeconds(2);
        TimeAdderText.SetActive(false);

    }
}
