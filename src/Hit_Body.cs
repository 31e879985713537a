using UnityEngine;
using System.Collections;

public class Hit_Body : MonoBehaviour {
	
	public int maxHits = 1;
	public int hits;
	
	static int killFrame = -1;
	static int killScore;
	
	// The kill that ends a wave raises one flag for that frame only. GameGUI records
	// lastWaveRemTime when it sees one, so it must not see it again after its wave step.
	public static bool showNextWave { get { return Time.frameCount == killFrame && (killScore == 10 || killScore == 25 || killScore == 45 || killScore == 70); } }
	public static bool showFinalWave { get { return Time.frameCount == killFrame && killScore == 100; } }
	public static bool showGameEnd { get { return Time.frameCount == killFrame && killScore == 145; } }
	
	void Hit(){
		hits++;
		if(hits == maxHits){
			GetComponent<Collider>().enabled = false;
			GetComponent<iMove>().enabled = false;
			killScore = PlayerPrefs.GetInt("CurrentScore") + 5;
			killFrame = Time.frameCount;
			PlayerPrefs.SetInt("CurrentScore", killScore);
			PlayerPrefs.Save();
		}
	}
	void ResetHits(){
		hits = 0;
	}
}
