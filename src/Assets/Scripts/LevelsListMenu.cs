/*
 * Draws the level select screen with Unity's immediate-mode GUI. Start reads the sound setting and
 * the unlock flags for levels 2 to 8 from PlayerPrefs once, then sizes the skin's styles. OnGUI
 * redraws all eight buttons on every GUI event. An unlocked button saves its number under
 * "currLevel" and loads the matching scene, while a locked one only plays the click. Escape
 * returns to the main menu scene.
 */
using UnityEngine;

public class LevelsListMenu : MonoBehaviour
{
	public GUISkin 	ourSkin;
	public Texture levelsBg;
	public Texture loadImg;
	public AudioClip btn_sound;
	/// <summary>
	/// Screen size is read once in Start. Every rect is scaled by SH, so the layout keeps its
	/// proportions at any height and is centred on SW.
	/// </summary>
	float SW;
	float SH;
	
	GUIStyle btnStyle;
	GUIStyle btnLockStyle;
	GUIStyle labelStyle;
	
	int counter;
	int currLevel;
	int sound;
	
	/// <summary>
	/// Unlock flags: only the value 1 unlocks a level. Any other value, including the 0 returned
	/// for a key never saved, draws the locked button. Level 1 has no flag and is always open.
	/// </summary>
	int level2;
	int level3;
	int level4;
	int level5;
	int level6;
	int level7;
	int level8;
	
	void Start () 
	{
		SW = Screen.width;
		SH = Screen.height;
		sound = PlayerPrefs.GetInt("sound");
		counter = PlayerPrefs.GetInt("counter");
		
		level2 = PlayerPrefs.GetInt("level2");
		level3 = PlayerPrefs.GetInt("level3");
		level4 = PlayerPrefs.GetInt("level4");
		level5 = PlayerPrefs.GetInt("level5");
		level6 = PlayerPrefs.GetInt("level6");
		level7 = PlayerPrefs.GetInt("level7");
		level8 = PlayerPrefs.GetInt("level8");
		
		setGUI();
	}
	
	void Update ()
	{
	    if (Input.GetKeyDown(KeyCode.Escape)) 
	    {
	        Application.LoadLevel("mainScene");
	    }
	}
	
	void OnGUI ()
	{
		GUI.skin = ourSkin;
		// The background is 1.4 SH wide and centred, so at 1920x1080 it spans x 204 to 1716.
		GUI.DrawTexture(new Rect(SW*0.5f-SH*0.7f,SH*0.15f,SH*1.40f,SH*0.7f),levelsBg);
		GUI.Label(new Rect(SW*0.5f-SH*0.35f,SH*0.17f,SH*0.7f,SH*0.7f),"LEVELS",labelStyle);
		
		// Buttons are 0.2 SH square on a 0.3 SH pitch, four per row, at offsets -0.55, -0.25,
		// +0.05 and +0.35 SH from the centre, with rows at 0.29 and 0.55 SH. At 1080 high, button
		// 1 is 216 px wide and starts 594 px left of centre.
		if(GUI.Button(new Rect(SW*0.5f-SH*0.55f,SH*0.29f,SH*0.2f,SH*0.2f),"1",btnStyle))
		{
			playSound();
			currLevel = 1;
			PlayerPrefs.SetInt("currLevel",currLevel);
			// The choice is saved before the scene load, so it persists after this screen is gone.
			PlayerPrefs.Save();
			Application.LoadLevel("scene1");
		}
		
		if(level2 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.25f,SH*0.29f,SH*0.2f,SH*0.2f),"2",btnStyle))
			{
				playSound();
				currLevel = 2;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene2");
			}		
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.25f,SH*0.29f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level3 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.05f,SH*0.29f,SH*0.2f,SH*0.2f),"3",btnStyle))
			{
				playSound();
				currLevel = 3;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene3");
			}	
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.05f,SH*0.29f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level4 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.35f,SH*0.29f,SH*0.2f,SH*0.2f),"4",btnStyle))
			{
				playSound();
				currLevel = 4;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene4");
			}	
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.35f,SH*0.29f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level5 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.55f,SH*0.55f,SH*0.2f,SH*0.2f),"5",btnStyle))
			{
				playSound();
				currLevel = 5;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene5");
			}
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.55f,SH*0.55f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level6 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.25f,SH*0.55f,SH*0.2f,SH*0.2f),"6",btnStyle))
			{
				playSound();
				currLevel = 6;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene6");
			}	
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f-SH*0.25f,SH*0.55f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level7 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.05f,SH*0.55f,SH*0.2f,SH*0.2f),"7",btnStyle))
			{
				playSound();
				currLevel = 7;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene7");
			}
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.05f,SH*0.55f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}
		
		if(level8 == 1)
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.35f,SH*0.55f,SH*0.2f,SH*0.2f),"8",btnStyle))
			{
				playSound();
				currLevel = 8;
				PlayerPrefs.SetInt("currLevel",currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel("scene8");
			}	
		}
		
		else
		{
			if(GUI.Button(new Rect(SW*0.5f+SH*0.35f,SH*0.55f,SH*0.2f,SH*0.2f),"",btnLockStyle))
			{
				playSound();
			}		
		}					
	}
	
	void setGUI()
	{
		// find GUIStyle
		btnStyle = ourSkin.GetStyle("btnStyle2");
		btnLockStyle = ourSkin.GetStyle("btnLevelLock");
		labelStyle = ourSkin.GetStyle("label");
		// change fontsize of it
		labelStyle.fontSize = (int)(SH*0.12f);
		btnStyle.fontSize = (int)(SH*0.08f);
	}
	
	void playSound()
	{
		if(sound == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}
}
