/*
 * Runs the in-game HUD and the wave countdown, keeping shared progress in the PlayerPrefs keys
 * WavePoints, CurrentScore, BonusScore and TotalScore and in public static fields. Awake resets
 * those keys and Start resets the statics and timers. Each frame, Update advances the wave once
 * the score passes that wave's threshold, activating spawn objects and re-arming enemies, and
 * records whether a touch lies on the fire area. OnGUI draws the bars, counters and buttons,
 * forwards zoom and fire to the gun component, runs the pause and game-over panels, and computes
 * the countdown. When a Hit_Body flag appears, OnGUI copies the remaining seconds into
 * lastWaveRemTime and a coroutine clears it eight seconds later; only inside that window can
 * Update advance the wave, and game over cannot fire.
 */
using UnityEngine;
using System.Collections;

public class GameGUI : MonoBehaviour {
	
	/// <summary>
	/// OnGUI draws texFireFocus while istexFire is set and texFire otherwise, in the same
	/// rectangle.
	/// </summary>
	public Texture2D texFire;
	public Texture2D texFireFocus;
	public Texture2D cashBG;
	public Texture2D bonusBG;
	public Texture2D timeBG;
	public Texture2D enemiesBG;
	public Texture2D wavesBG;
	public Texture2D texScope;
	public Texture2D texDB;
	public Texture2D pauseBG;
	public Texture2D GameOverBG;
	public Texture2D borders;
	/// <summary>
	/// Written by Update from touch input and read by OnGUI; Update runs before OnGUI within a
	/// frame, so OnGUI sees this frame's touches.
	/// </summary>
	private bool istexFire = false;
	/// <summary>
	/// Public statics, so other classes can read or set them through GameGUI without holding a
	/// reference.
	/// </summary>
	public static bool isGameOver  = false;
	public static  bool isPause  = false;
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	
	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;
	/// <summary>
	/// Rounded seconds left when a Hit_Body flag was first seen this wave. WaitnResetTime zeroes it
	/// eight seconds later; while it is above 0, Update may advance the wave and the game-over
	/// branch stays blocked.
	/// </summary>
	public static int lastWaveRemTime;
	/// <summary>
	/// In screen pixels with the origin at the bottom left, as Touch.position reports, unlike the
	/// top-left GUI rectangles in OnGUI.
	/// </summary>
	Rect rectFire;
	public GUISkin guiSkin;
	
	public GameObject SoldierMan;
	/// <summary>
	/// Taken from this GameObject in Awake; Zoom and Shoot in OnGUI are called on it without a null
	/// check.
	/// </summary>
	GunHanddle gunHanddle;
	
	int loop;
	
	/// <summary>
	/// Seconds allowed for the current wave: 45 from Start, then 60, 70, 90, 105 and 120 as each
	/// wave begins.
	/// </summary>
	float countDownSeconds;
	
	/// <summary>
	/// Last values shown on the timer; written only while not paused, so the display freezes during
	/// a pause.
	/// </summary>
	int displayMinutes;
	float displaySeconds;
	
	private bool showAdOnce = true;
	
	/// <summary>
	/// Raw seconds elapsed in the current wave, pauses included; PauseTotal is added back to offset
	/// them.
	/// </summary>
	float guiTime;
	float startTime;
	
	float restSeconds;
	float roundedRestSeconds;
	
	/// <summary>
	/// Time.time when the current wave began; used instead of startTime once WavePoints is above 1.
	/// </summary>
	float waveStartTime;
	 /// <summary>
	 /// Time.time when the pause panel was opened; each way out of the pause adds Time.time minus
	 /// this to PauseTotal.
	 /// </summary>
	 float PauseStrt ;
	float PauseTotal;
	
	/// <summary>
	/// Arms a single capture of lastWaveRemTime per wave; cleared after the capture and set again
	/// on each wave advance.
	/// </summary>
	public bool storeLastWaveTime = true;
	
	public GameObject hideSniper;


	void Awake(){
		// Sized from screen height on both axes. At 1920x1080: x = 1920 - 297 = 1623, y = 1080 -
		// 864 = 216, side 233.28, so it spans 216 to about 449 px above the bottom, or 0.584 to
		// 0.8 of the height from the top, overlapping the fire texture drawn at 0.6 to 0.85. It is
		// computed once, so a later change in resolution or orientation does not move it.
		rectFire = new Rect(Screen.width-Screen.height*0.275f, Screen.height-Screen.height*0.8f, Screen.height*0.216f, Screen.height*0.216f);
		gunHanddle = this.GetComponent<GunHanddle>();	

		// Every run starts at wave 1 with zero score and bonus; Save writes each key to storage
		// right away.
		PlayerPrefs.SetInt("WavePoints", 1);
		PlayerPrefs.Save();

		PlayerPrefs.SetInt("CurrentScore", 0);
		PlayerPrefs.Save();

		PlayerPrefs.SetInt("BonusScore", 0);
		PlayerPrefs.Save();
		
		showAdOnce = true;
		startTime = Time.time;
	
		// Any other stored value leaves AudioListener.pause as it already was.
		if(PlayerPrefs.GetString("Sound")=="enabled"){
			AudioListener.pause = false;
		}
		if(PlayerPrefs.GetString("Sound")=="muted"){
			AudioListener.pause = true;
		}
		
	}
	void Start () {
		
		isPause  = false;
		// Statics outlive a scene load: the new scene starts with no game over and no wave window.
		isGameOver = false;
		lastWaveRemTime = 0;
		storeLastWaveTime = true;

		loop = 0;
		
		waveStartTime = 0; 
		PauseStrt = 0;
		PauseTotal = 0;
		
		// Wave 1 countdown, measured from startTime.
		countDownSeconds = 45;
	}
	void Update(){
		
		// Each block tests a score threshold (above 5, 20, 40, 65, 95), the wave being left, and
		// an open lastWaveRemTime window. Because each block increments WavePoints and the next
		// block tests the new value, one frame can pass several waves: at score 25 with the window
		// open in wave 1, both this block and the next run.
		if(PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") == 1 && lastWaveRemTime > 0){
			
				// The new wave's countdown starts now. PauseTotal is reset so pauses from the
				// earlier wave are not credited to this one.
				waveStartTime = Time.time;
				storeLastWaveTime = true;
				PauseTotal = 0;
				countDownSeconds = 60;
			
			 // Wave 2 enables only wavePoint2; wavePoint3 is left as it was.
			 wavePoint2.SetActive(true); 
             wavePoint1.SetActive(false);
			// The stored wave index drives the counters, wave label and timer branch in OnGUI.
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
			
		}
		if(PlayerPrefs.GetInt("CurrentScore") > 20 && PlayerPrefs.GetInt("WavePoints") == 2 && lastWaveRemTime > 0){
			
			 waveStartTime = Time.time;
			storeLastWaveTime = true;
				PauseTotal = 0;
				countDownSeconds = 70;
			
			 // Wave 3 uses only wavePoint3.
			 wavePoint3.SetActive(true); 
             wavePoint2.SetActive(false);
             wavePoint1.SetActive(false);
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
			
		}
		if(PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 3 && lastWaveRemTime > 0){
			
			 waveStartTime = Time.time;
			storeLastWaveTime = true;
				PauseTotal = 0;
				countDownSeconds = 90;
			
			 // Wave 4 uses wavePoint1 and wavePoint2.
			 wavePoint1.SetActive(true); 
             wavePoint2.SetActive(true); 
             wavePoint3.SetActive(false);
			// Every element must carry components found by the names "Hit_Body" and "iMove" and a
			// Collider. GetComponent(string) returns null for a missing one, and the SendMessage
			// call on it then throws; SendMessage reaches each script on that GameObject with a
			// matching method.
			for(loop = 0; loop < enemyArrayWave4.Length; loop ++){
				enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave4[loop].GetComponent<Collider>().enabled = true; 
			}
				
			
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
			
		}
		if(PlayerPrefs.GetInt("CurrentScore") > 65 && PlayerPrefs.GetInt("WavePoints") == 4 && lastWaveRemTime > 0){
			
			 waveStartTime = Time.time;
			storeLastWaveTime = true;
				PauseTotal = 0;
				countDownSeconds = 105;
			
			 // Wave 5 uses wavePoint1 and wavePoint3 and re-arms enemyArrayWave5 the same way.
			 wavePoint1.SetActive(true); 
             wavePoint3.SetActive(true); 
             wavePoint2.SetActive(false);
			for(loop = 0; loop < enemyArrayWave5.Length; loop ++){
				enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave5[loop].GetComponent<Collider>().enabled = true;	
			}
				
			
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
			
		}
		if(PlayerPrefs.GetInt("CurrentScore") > 95 && PlayerPrefs.GetInt("WavePoints") == 5 && lastWaveRemTime > 0){
			
			 waveStartTime = Time.time;
			storeLastWaveTime = true;
				PauseTotal = 0;
				countDownSeconds = 120;
			
			 // Wave 6 enables all three points, re-arms enemyArrayWave6 and also activates
			 // SoldierMan.
			 wavePoint1.SetActive(true); 
             wavePoint2.SetActive(true); 
             wavePoint3.SetActive(true);
			for(loop = 0; loop < enemyArrayWave6.Length; loop ++){
				enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave6[loop].GetComponent<Collider>().enabled = true;	
			}
			SoldierMan.SetActive(true);	
			
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();
		}
		// Stops at the first touch inside rectFire, leaving true; if none hits, the last touch
		// checked leaves false. Example: touch 0 outside, touch 1 inside gives true; no touches
		// gives false.
		if(Input.touchCount>0){
			
			for(int i=0; i<Input.touchCount; i++ ){
				Touch t = Input.GetTouch(i);
			if(rectFire.Contains(t.position) ){
				istexFire = true;
				break;
			}else{
				
				istexFire = false;
			
			}
			  
			}
		}else{
		  istexFire = false;
		}
		
	}
	
	/// <summary>
	/// Unity calls this for every GUI event, often several times per frame, so each step below,
	/// including Shoot and the PlayerPrefs reads and writes, can repeat within one frame.
	/// </summary>
	void OnGUI(){
		GUI.skin = guiSkin;  
		
		// Integer division: at 1080 px high, styles 1 to 3 get size 63 and style 16 gets 60. The
		// skin must hold at least 17 custom styles, and the skin asset itself is changed.
		guiSkin.customStyles[1].fontSize = Screen.height/17;
		guiSkin.customStyles[2].fontSize = Screen.height/17;
		guiSkin.customStyles[3].fontSize = Screen.height/17;
		guiSkin.customStyles[16].fontSize = Screen.height/18;
		
		// Top and bottom bars, from 0 to 7.5% and from 93% of the screen height.
		GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0f, Screen.width*1f, Screen.height*0.075f), borders);
		GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0.93f, Screen.width*1f, Screen.height*0.075f), borders);
		
		GUI.DrawTexture(new Rect(Screen.width*0.055f, Screen.height*0.005f, Screen.width*0.125f, Screen.height*0.065f), timeBG);
		// displaySeconds is always whole-valued, so 75 remaining seconds shows as 01:15.
		GUI.Label(new Rect(Screen.width*0.0975f, Screen.height*0.005f, Screen.width*0.1f, Screen.height*0.055f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds),guiSkin.customStyles[16]);
		
		GUI.DrawTexture(new Rect(Screen.width*0.185f, Screen.height*0.005f, Screen.width*0.125f, Screen.height*0.065f), enemiesBG);
		// A counter is drawn only when the score exactly equals one of the listed values for the
		// current wave; at any other score, for example 7 in wave 1, this slot stays empty.
		if(PlayerPrefs.GetInt("WavePoints") == 1 && PlayerPrefs.GetInt("CurrentScore") == 0){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/2", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 1 && PlayerPrefs.GetInt("CurrentScore") == 5){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/2", guiSkin.customStyles[1]); 
		}
		if(PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt("CurrentScore") == 10){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/3", guiSkin.customStyles[1]); 
		}else if(PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt("CurrentScore") == 15){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/3", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt("CurrentScore") == 20){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2/3", guiSkin.customStyles[1]);
		}
		if(PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt("CurrentScore") == 25){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/4", guiSkin.customStyles[1]); 
		}else if(PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt("CurrentScore") == 30){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/4", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt("CurrentScore") == 35){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2/4", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt("CurrentScore") == 40){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "3/4", guiSkin.customStyles[1]);
		}
		if(PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt("CurrentScore") == 45){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/5", guiSkin.customStyles[1]); 
		}else if(PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt("CurrentScore") == 50){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/5", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt("CurrentScore") == 55){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2/5", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt("CurrentScore") == 60){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "3/5", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt("CurrentScore") == 65){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "4/5", guiSkin.customStyles[1]);
		}
		if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 70){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/6", guiSkin.customStyles[1]); 
		}else if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 75){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/6", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 80){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2/6", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 85){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "3/6", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 90){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "4/6", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt("CurrentScore") == 95){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "5/6", guiSkin.customStyles[1]);
		}
		// Wave 6 lists scores up to 140, shown as 8/9; at 145 or more no counter is drawn.
		if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 100){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "0/9", guiSkin.customStyles[1]); 
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 105){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 110){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 115){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "3/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 120){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "4/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 125){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "5/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 130){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "6/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 135){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "7/9", guiSkin.customStyles[1]);
		}else if(PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt("CurrentScore") == 140){
			GUI.Label(new Rect(Screen.width*0.245f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "8/9", guiSkin.customStyles[1]);
		}
		
		GUI.DrawTexture(new Rect(Screen.width*0.45f, Screen.height*0.005f, Screen.width*0.125f, Screen.height*0.065f), wavesBG);
		// Wave label for values 1 through 6; any other stored value draws nothing here.
		if(PlayerPrefs.GetInt("WavePoints") == 1){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "1", guiSkin.customStyles[1]);		
		} 
		if(PlayerPrefs.GetInt("WavePoints") == 2){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "2", guiSkin.customStyles[1]);		
		}
		if(PlayerPrefs.GetInt("WavePoints") == 3){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "3", guiSkin.customStyles[1]);		
		}
		if(PlayerPrefs.GetInt("WavePoints") == 4){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "4", guiSkin.customStyles[1]);	
		}
		if(PlayerPrefs.GetInt("WavePoints") == 5){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "5", guiSkin.customStyles[1]);		
		}
		if(PlayerPrefs.GetInt("WavePoints") == 6){
			GUI.Label(new Rect(Screen.width*0.505f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "6", guiSkin.customStyles[1]);		
		}
		
		GUI.DrawTexture(new Rect(Screen.width*0.74f, Screen.height*0.005f, Screen.width*0.125f, Screen.height*0.065f), cashBG);
		GUI.DrawTexture(new Rect(Screen.width*0.87f, Screen.height*0.005f, Screen.width*0.125f, Screen.height*0.065f), bonusBG);
		
		GUI.Label(new Rect(Screen.width*0.795f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "" + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[1]);
		GUI.Label(new Rect(Screen.width*0.92f, Screen.height*0.0075f, Screen.width*0.1f, Screen.height*0.05f), "" + PlayerPrefs.GetInt("BonusScore"), guiSkin.customStyles[2]);
		
		
		// Top-left pause button, drawn in every state, including while paused or after game over.
		if(GUI.Button(new Rect(Screen.width*0f, Screen.height*0f, Screen.width*0.05f, Screen.height*0.075f), "", guiSkin.customStyles[15])){
			isPause  = true;
			PauseStrt =  Time.time;
				print("ads are calling here");
			ShowAds.ShowUnityadd();
		}
		
		// Zoom, fire and the Escape shortcut work only during play.
		if(isPause == false && isGameOver  == false){
			// Each press calls Zoom and flips hideSniper, so presses alternate between showing and
			// hiding it.
			if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.75f, Screen.width*0.175f, Screen.height*0.175f), texScope, guiSkin.customStyles[0])){
				gunHanddle.Zoom();
				if(	hideSniper.activeSelf){
					hideSniper.SetActive(false);	
				}
				else{
					hideSniper.SetActive(true);	
				}
			}
			// Shoot runs once per GUI event while a touch stays on rectFire, so it can fire more
			// than once per frame.
			if(istexFire == true){
					GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.2f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), texFireFocus);
					gunHanddle.Shoot();
			}else{
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.2f, Screen.height*0.6f, Screen.width*0.15f, Screen.height*0.25f), texFire);
			}
			// Same effect as the pause button; GetKey stays true while the key is held, so this
			// branch repeats on every event until isPause takes over.
			if(Input.GetKey(KeyCode.Escape)){
				ShowAds.ShowUnityadd();
				isPause  = true;
				PauseStrt =  Time.time;
				
			}
			
		}
		// Drawn after the HUD, so the dimming texture and panel cover it.
		if(isPause  == true){
			GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0f, Screen.width*1f, Screen.height*1f), texDB);
			GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.25f, Screen.width*0.5f, Screen.height*0.35f), pauseBG);
			
			if(GUI.Button(new Rect(Screen.width*0.325f, Screen.height*0.535f, Screen.width*0.075f, Screen.height*0.125f), "", guiSkin.customStyles[7])){
				isPause  = false;
					
				// Example: paused at 30 s and resumed at 42 s adds 12 to PauseTotal, giving back
				// 12 seconds of countdown.
				PauseTotal = Time.time - PauseStrt + PauseTotal;	
			}
			
			if(GUI.Button(new Rect(Screen.width*0.475f, Screen.height*0.535f, Screen.width*0.075f, Screen.height*0.125f), "", guiSkin.customStyles[8])){
				isPause  = false;
				// Credits the pause as resume does, so the countdown below cannot end this run.
				PauseTotal = Time.time - PauseStrt + PauseTotal;
				// Reloading runs Awake again, which resets the score keys for a new run.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.535f, Screen.width*0.075f, Screen.height*0.125f), "", guiSkin.customStyles[9])){
				ShowAds.ShowStartApp();
				isPause  = false;
				PauseTotal = Time.time - PauseStrt + PauseTotal;
				// Loads the scene at build index 1.
				Application.LoadLevel(1);
			}
		}
		
		// Final panel: score, bonus and their sum, for example 85 + 20 shown as 105.
		if(isGameOver ==true){
			GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0f, Screen.width*1f, Screen.height*1f), texDB);
			GUI.DrawTexture(new Rect(Screen.width*0.225f, Screen.height*0.225f, Screen.width*0.575f, Screen.height*0.45f), GameOverBG);
		
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.38f, Screen.width*0.1f, Screen.height*0.05f), "" + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[1]);
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.445f, Screen.width*0.1f, Screen.height*0.05f), "" + PlayerPrefs.GetInt("BonusScore"), guiSkin.customStyles[2]);
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.515f, Screen.width*0.1f, Screen.height*0.05f), "" + (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")), guiSkin.customStyles[3]);
			
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.65f, Screen.width*0.075f, Screen.height*0.125f), "", guiSkin.customStyles[8])){
				// isGameOver is static, so it lasts across scene loads. The countdown below sets it
				// again in this pass, so the new scene's Start clears it too.
				isGameOver =false;
				Application.LoadLevel(Application.loadedLevel);					
			}
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.65f, Screen.width*0.075f, Screen.height*0.125f), "", guiSkin.customStyles[9])){
				// Same exit as the pause panel's third button: ad call, then the scene at build
				// index 1.
				ShowAds.ShowStartApp();
				isGameOver =false;
				Application.LoadLevel(1);
			}
		}	
		
		// Wave 1 times from the scene start. Later waves time from waveStartTime, which is set when
		// the wave advances. If neither condition holds, guiTime keeps its last value.
		if(PlayerPrefs.GetInt("CurrentScore") < 10 && PlayerPrefs.GetInt("WavePoints") == 1){
		
			// Seconds since Awake recorded startTime.
			guiTime = Time.time-startTime;
		
		}
		else if(PlayerPrefs.GetInt("CurrentScore") > 9 && PlayerPrefs.GetInt("WavePoints") > 1){
		
			// Seconds since the latest wave advance.
			guiTime = Time.time - waveStartTime;
		
		}
		
		// Example: wave 2 with 60 s, 25 s since waveStartTime and 5 s paused gives 60 - 25 + 5 =
		// 40.
		restSeconds = countDownSeconds - guiTime + PauseTotal;
		// Rounding up keeps the timer showing 1 until the last fraction of a second has passed.
		// The game-over branch below fires on any frame where it is 0 or less, so neither a long
		// frame nor a wave window that outlasts the countdown can skip it.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		if(roundedRestSeconds > 0 && isPause == false){
			// Example: 75 gives 15 seconds and 1 minute.
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = (int)(roundedRestSeconds / 60);
		}else if(roundedRestSeconds <= 0 && isPause == false && lastWaveRemTime <= 0){
			isGameOver = true;
			displaySeconds = 0;
			displayMinutes = 0;
			// TotalScore keeps the best run: this run's score plus bonus replaces it when higher.
			if(PlayerPrefs.GetInt("TotalScore") < PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")){
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore"));
			PlayerPrefs.Save();
			}
			// This branch repeats on every event while the countdown stays at 0 or less, so the
			// flag limits the interstitial to one call per scene load.
			if(showAdOnce){
				ShowAds.ShowInterstitial();
				print("ads are calling here");
				showAdOnce = false;
			}
		}
		// On the first event where any of the three Hit_Body statics is true, the rounded seconds
		// left are stored. A value of 0 or less prevents any wave advance in Update and lets game
		// over proceed.
		if(storeLastWaveTime){
			if(Hit_Body.showNextWave || Hit_Body.showFinalWave || Hit_Body.showGameEnd){
				lastWaveRemTime  = (int)roundedRestSeconds;
				// The coroutine runs on this component and stops if its GameObject is destroyed,
				// for example by a scene load.
				StartCoroutine(WaitnResetTime());
				storeLastWaveTime = false;
			}
		}
		// Logs on every GUI event.
		print("LastWaveRemTime: "+lastWaveRemTime);
	}
	IEnumerator WaitnResetTime(){
		// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens the
		// eight-second window.
		yield return new WaitForSeconds(8f);
		lastWaveRemTime =0;
	}
	
}
