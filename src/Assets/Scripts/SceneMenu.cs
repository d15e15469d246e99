/*
 * Runs a level's score display and its completion. Start zeroes the static score, deadEnemy and
 * enemyChk, which other scripts write during play, and reads the sound and currLevel prefs. Update
 * acts only when enemyChk is 1: it clears the flag and, once deadEnemy reaches totalEnemy, marks
 * the level complete and unlocks the next. OnGUI then adds the complete panel, whose NEXT button,
 * like Escape, asks for LevelsList.
 */
using UnityEngine;

public class SceneMenu : MonoBehaviour
{
	public GUISkin 	ourSkin;
	public Texture completeBg;
	public AudioClip btn_sound;
	public int totalEnemy;
	float SW;
	float SH;
	
	GUIStyle btnStyle;
	GUIStyle labelStyle;
	
	public static int score;
	public static int deadEnemy;
	public static int enemyChk;
	
	int sound;
	int currLevel;
	bool complete;
	
	void Start () 
	{
		SW = Screen.width;
		SH = Screen.height;
		score = 0;
		deadEnemy = 0;
		enemyChk = 0;
		sound = PlayerPrefs.GetInt("sound");
		currLevel = PlayerPrefs.GetInt("currLevel");
		setGUI();
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("LevelsList");
		}
		if(enemyChk == 1)
		{
			enemyChk = 0;
			// With currLevel 3 and four enemies, the fourth kill sets and saves level4 to 1.
			if(deadEnemy >= totalEnemy)
			{
				complete = true;
				PlayerPrefs.SetInt("level" + (currLevel + 1),1);
				PlayerPrefs.Save();
			}
		}
	}
	
	void OnGUI ()
	{
		GUI.skin = ourSkin;
		GUI.Label(new Rect(SH*0.05f,SH*0.02f,SH*0.7f,SH*0.15f),"SCORE: " + score,labelStyle);
		if(complete)
		{
			GUI.DrawTexture(new Rect(SW*0.5f-SH*0.35f,SH*0.15f,SH*0.7f,SH*0.7f),completeBg);
			GUI.Label(new Rect(SW*0.5f-SH*0.35f,SH*0.17f,SH*0.7f,SH*0.7f),"LEVEL COMPLETE",labelStyle);
			
			if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.48f,SH*0.48f,SH*0.16f),"NEXT",btnStyle))
			{
				playSound();
				Application.LoadLevel("LevelsList");
			}
		}
	}
	
	void setGUI()
	{
		// find GUIStyle
		btnStyle = ourSkin.GetStyle("btnStyle");
		labelStyle = ourSkin.GetStyle("label");
		// change fontsize of it
		labelStyle.fontSize = (int)(SH*0.08f);
		btnStyle.fontSize = (int)(SH*0.08f);
	}
	
	void playSound()
	{
		// Only 1 plays: the toggle stores 2 for off, and an unset pref reads 0.
		if(sound == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}
}
