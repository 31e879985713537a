using UnityEngine;
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// One test for each part of the HUD, on the example's own scene, driven by the example's own
// commands. The engine's state is static, so the tests stay in one class, which xunit runs in order.
public class GameTests {
	
	// A new launch: no touch held, then the scene, whose Start clears GameGUI's statics.
	static void NewGame(){
		Console.SetError(TextWriter.Null);
		Input.touches.Clear();
		Scene.Build();
	}
	// Runs the commands as the example does and returns what they printed.
	static string Play(params string[] commands){
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach(string command in commands){
			Scene.Run(command);
		}
		return output.ToString();
	}
	static void PlayUntilWave(int wave){
		for(int i = 0; i < 600 && PlayerPrefs.GetInt("WavePoints") < wave; i++){
			Play("wait 0.1");
		}
	}
	
	[Fact]
	public void SceneStartResetsKeysAndAppliesSound(){
		PlayerPrefs.SetInt("WavePoints", 4);
		PlayerPrefs.SetInt("CurrentScore", 60);
		PlayerPrefs.SetInt("BonusScore", 7);
		PlayerPrefs.SetString("Sound", "muted");
		NewGame();
		Assert.Equal(1, PlayerPrefs.GetInt("WavePoints"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("BonusScore"));
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetString("Sound", "off");
		NewGame();
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetString("Sound", "enabled");
		NewGame();
		Assert.False(AudioListener.pause);
	}
	
	[Fact]
	public void FireShootsOnlyWhileTheButtonIsTouched(){
		NewGame();
		Assert.EndsWith(" texFire", Play("touch 100 100", "wait 1").TrimEnd());
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Assert.EndsWith(" texFireFocus", Play("touch 700 150").TrimEnd());
		Assert.Contains(" 1/2 wavesBG 1 cashBG bonusBG 5 0 ", Play("release"));
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
	}
	
	[Fact]
	public void ScopeZoomsAndTogglesHideSniper(){
		NewGame();
		Assert.Contains("fov=20 ", Play("click 100 400"));
		Assert.False(Scene.gui.hideSniper.activeSelf);
		Assert.Contains("fov=60 ", Play("click 100 400"));
		Assert.True(Scene.gui.hideSniper.activeSelf);
	}
	
	[Fact]
	public void PauseMenuResumesRestartsAndLeaves(){
		NewGame();
		Play("touch 700 150", "release", "wait 2.3");
		string paused = Play("click 10 10", "wait 5");
		Assert.Contains("Unity ad", paused);
		Assert.Contains("timeBG 00:43 ", paused);
		Assert.Contains("texDB pauseBG", paused);
		Assert.Contains("timeBG 00:43 ", Play("click 290 280"));
		Assert.False(GameGUI.isPause);
		Assert.Contains("Unity ad", Play("key Escape"));
		Assert.True(GameGUI.isPause);
		// A pause that outlasts the countdown does not end the run on restart.
		Play("wait 50");
		string restart = Play("click 410 280");
		Assert.DoesNotContain("pauseBG", restart);
		Assert.DoesNotContain("interstitial", restart);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Play("key Escape");
		string menu = Play("click 530 280");
		Assert.Contains("StartApp ad", menu);
		Assert.Contains("level 1 is the menu", menu);
	}
	
	[Fact]
	public void ClearedWavesAdvance(){
		NewGame();
		Assert.Contains("timeBG 01:00 ", Play("touch 700 150", "wait 1"));
		Assert.True(Scene.gui.wavePoint2.activeSelf);
		Assert.False(Scene.gui.wavePoint1.activeSelf);
		PlayUntilWave(4);
		// The farthest reused enemy was killed in wave 2 and is not shot again yet.
		GameObject reused = Scene.gui.enemyArrayWave4[4];
		float distance = reused.transform.position.z;
		Assert.Equal(0, reused.GetComponent<Hit_Body>().hits);
		Assert.True(reused.GetComponent<Collider>().enabled);
		Play("wait 0.5");
		Assert.True(reused.transform.position.z < distance);
		Assert.False(Scene.gui.SoldierMan.activeSelf);
		PlayUntilWave(6);
		Assert.True(Scene.gui.SoldierMan.activeSelf);
	}
	
	[Fact]
	public void CountdownEndsTheGameAndKeepsTheBestRun(){
		PlayerPrefs.SetInt("TotalScore", 3);
		NewGame();
		string over = Play("touch 700 150", "release", "wait 46");
		Assert.Contains("texDB GameOverBG 5 0 5 ", over);
		Assert.Single(Regex.Matches(over, "interstitial"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalScore"));
		Assert.DoesNotContain("GameOverBG", Play("click 300 340"));
		Play("wait 46");
		Assert.Equal(5, PlayerPrefs.GetInt("TotalScore"));
		// A restart inside the 8 s after a wave ends still gets a countdown that ends the game.
		NewGame();
		Play("touch 700 150", "wait 0.6", "release", "click 10 10", "click 410 280");
		Assert.Contains("GameOverBG", Play("wait 46"));
		// The last wave cleared with under 8 s left: the game ends once that window closes.
		NewGame();
		Play("touch 700 150");
		PlayUntilWave(6);
		Play("release", "wait 114", "touch 700 150", "wait 5", "release");
		Assert.Contains("GameOverBG", Play("wait 15"));
	}
	
	[Fact]
	public void LastWaveRemTimeClearsEightSecondsAfterItIsRecorded(){
		NewGame();
		Play("touch 700 150", "wait 0.6", "release");
		Assert.True(GameGUI.lastWaveRemTime > 0);
		Play("wait 7.5");
		Assert.True(GameGUI.lastWaveRemTime > 0);
		Play("wait 1");
		Assert.Equal(0, GameGUI.lastWaveRemTime);
	}
}
