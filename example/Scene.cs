/*
 * Main builds the scene and prints its first frame. It then hands each input line to Run until
 * input ends or Run returns false. Build puts a Camera, GunHanddle and GameGUI on one player
 * object, wires GameGUI to textures, three wave points and enemy lists, and runs one frame. Run
 * turns a command into input state and a number of 0.1 s frames. All shared state is static, and
 * Build clears the engine's objects and coroutines but never the clock.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// The host's part: builds in code the game scene that the engine's editor would hold, and plays
// it from commands on standard input, one a line.
public class Scene {
	
	public static GameGUI gui;
	
	static void Main(){
		Build();
		Show();
		string line;
		while((line = Console.ReadLine()) != null && Run(line)){
		}
	}
	// Builds the scene afresh and runs its first frame. Statics stay, as on the engine.
	public static void Build(){
		Engine.Clear();
		Screen.width = 800;
		Screen.height = 480;
		Application.loadedLevel = 2;
		Application.levelToLoad = null;
		GameObject player = new GameObject("Player");
		player.AddComponent<Camera>();
		player.AddComponent<GunHanddle>();
		gui = player.AddComponent<GameGUI>();
		// Each public Texture2D field of GameGUI gets a texture named after the field, so the
		// printed draw list shows field names such as texFire.
		foreach(FieldInfo field in typeof(GameGUI).GetFields()){
			if(field.FieldType == typeof(Texture2D)){
				field.SetValue(gui, new Texture2D { name = field.Name });
			}
		}
		gui.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 17).Select(i => new GUIStyle()).ToArray() };
		// Enemy i stands at distance + 2i, so wavePoint2 holds three enemies at z 60, 62 and 64.
		gui.wavePoint1 = WavePoint("wavePoint1", 2, 50);
		gui.wavePoint2 = WavePoint("wavePoint2", 3, 60);
		gui.wavePoint3 = WavePoint("wavePoint3", 4, 70);
		gui.wavePoint2.SetActive(false);
		gui.wavePoint3.SetActive(false);
		// Enemies finds children by parent, so these arrays hold the same objects: wave 4 has 2 +
		// 3 = 5, wave 5 has 2 + 4 = 6, and wave 6 has 5 + 4 = 9.
		gui.enemyArrayWave4 = Enemies(gui.wavePoint1).Concat(Enemies(gui.wavePoint2)).ToArray();
		gui.enemyArrayWave5 = Enemies(gui.wavePoint1).Concat(Enemies(gui.wavePoint3)).ToArray();
		gui.enemyArrayWave6 = gui.enemyArrayWave4.Concat(Enemies(gui.wavePoint3)).ToArray();
		gui.SoldierMan = new GameObject("SoldierMan");
		gui.SoldierMan.SetActive(false);
		gui.hideSniper = new GameObject("hideSniper");
		Engine.Frame(0.1f);
	}
	// Enemies stand on the gun's line of fire and walk towards it.
	static GameObject WavePoint(string name, int enemies, float distance){
		GameObject point = new GameObject(name);
		for(int i = 0; i < enemies; i++){
			GameObject enemy = new GameObject(name + "Enemy" + i);
			enemy.transform.parent = point.transform;
			enemy.transform.position = new Vector3(0, 0, distance + 2 * i);
			enemy.transform.forward = new Vector3(0, 0, -1);
			enemy.AddComponent<Collider>();
			enemy.AddComponent<Hit_Body>();
			enemy.AddComponent<iMove>();
		}
		return point;
	}
	static IEnumerable<GameObject> Enemies(GameObject point){
		return Engine.objects.Where(o => o.transform.parent == point.transform);
	}
	// Runs one command and prints what its last frame drew. Returns false when the scene ends.
	public static bool Run(string command){
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch(words.FirstOrDefault()){
		case "wait":
			// Seconds become 0.1 s frames, rounded and at least one: wait 2.3 runs 23 frames, and
			// wait 0.01 runs 1.
			frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) * 10));
			break;
		case "touch":
			Input.touches = new List<Touch> { new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
			break;
		case "release":
			Input.touches.Clear();
			break;
		case "click":
			GUI.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "key":
			Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: wait S, touch X Y, release, click X Y, key Escape, quit");
			return true;
		}
		for(int i = 0; i < frames; i++){
			Engine.Frame(0.1f);
			// A click and a key last one frame, while a touch stays held until release.
			GUI.click = null;
			Input.keys.Clear();
			// A request for the running level restarts it: Build sets levelToLoad back to null,
			// and the remaining frames run on the new scene.
			if(Application.levelToLoad == Application.loadedLevel){
				Build();
			}
			else if(Application.levelToLoad != null){
				Console.WriteLine("level " + Application.levelToLoad + " is the menu, no part of this project: the scene ends");
				return false;
			}
		}
		Show();
		return true;
	}
	static void Show(){
		Console.WriteLine("t={0:0.0} fov={1} audioPaused={2} | {3}", Time.time, gui.GetComponent<Camera>().fieldOfView, AudioListener.pause, string.Join(" ", GUI.drawn));
	}
}
