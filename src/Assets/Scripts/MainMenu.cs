/*
 * Runs the main menu and its quit prompt on one screen, switched by mainIs. Escape shows the
 * prompt, and NO brings the menu back. Start makes sure a sound setting exists. The SOUND button
 * toggles that setting in PlayerPrefs between 1 (on) and 2 (off), and the level list reads the
 * same key.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Texture mainBg;
	public Texture quitBg;
	public GUISkin 	ourSkin;
	public AudioClip btn_sound;
	float	SW;
	float	SH;
	
	GUIStyle	btnStyle;
	GUIStyle	labelStyle;
	GUIStyle    btnSoundOn;
	GUIStyle    btnSoundOff;
	
	bool mainIs;
	int sound;
	
	int counter;

	
	void Start () 
	{
		SW = Screen.width;
		SH = Screen.height;
		mainIs = true;
		setGUI();
		
		sound = PlayerPrefs.GetInt("sound");
		// 0 means the key was never saved, so the first run defaults the sound to on.
		if(sound == 0)
		{
			sound = 1;
			PlayerPrefs.SetInt("sound",sound);
			PlayerPrefs.Save();
		}
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
	    {
	        mainIs = false;
	    }
	}
	
	void OnGUI ()
	{
		GUI.skin = ourSkin;
		if(mainIs)
		{
			GUI.DrawTexture(new Rect(SW*0.5f-SH*0.35f,SH*0.15f,SH*0.7f,SH*0.7f),mainBg);
			GUI.Label(new Rect(SW*0.5f-SH*0.35f,SH*0.17f,SH*0.7f,SH*0.7f),"MAIN MENU",labelStyle);
			
			if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.30f,SH*0.48f,SH*0.16f),"PLAY",btnStyle))
			{
				playSound();
				Application.LoadLevel("LevelsList");
			}
			if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.48f,SH*0.48f,SH*0.16f),"MORE",btnStyle))
			{
				playSound();
				Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
			}
			
			if(sound == 1)
			{
				if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.66f,SH*0.48f,SH*0.16f),"SOUND",btnStyle))
				{
					playSound();
					// The click plays before the switch to off, so this press is still heard.
					sound = 2;
					PlayerPrefs.SetInt("sound",sound);
					PlayerPrefs.Save();
				}
			}
			
			else if(sound == 2)
			{
				if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.66f,SH*0.48f,SH*0.16f),"SOUND",btnSoundOff))
				{
					// The value is set to on before playSound, which plays only when sound is 1,
					// so turning sound on gives an audible click.
					sound = 1;
					playSound();
					PlayerPrefs.SetInt("sound",sound);
					PlayerPrefs.Save();
				}
			}

		}
		
		else
		{
			GUI.DrawTexture(new Rect(SW*0.5f-SH*0.35f,SH*0.15f,SH*0.7f,SH*0.7f),quitBg);
			GUI.Label(new Rect(SW*0.5f-SH*0.35f,SH*0.18f,SH*0.7f,SH*0.7f),"QUIT?",labelStyle);
			
			if(GUI.Button(new Rect(SW*0.5f-SH*0.24f ,SH*0.36f,SH*0.48f,SH*0.16f),"YES",btnStyle))
			{
				playSound();
				// Application.Quit is ignored when running in the Unity Editor.
				Application.Quit();
			}
			if(GUI.Button(new Rect(SW*0.5f-SH*0.24f,SH*0.56f,SH*0.48f,SH*0.16f),"NO",btnStyle))
			{
				playSound();
				mainIs = true;
			}
			
		}
		
	}
	
	void setGUI()
	{
		// find GUIStyle
		btnStyle = ourSkin.GetStyle("btnStyle");
		labelStyle = ourSkin.GetStyle("label");
		btnSoundOff = ourSkin.GetStyle("btnSoundOff");
		// change fontsize of it
		labelStyle.fontSize = (int)(SH*0.12f);
		btnStyle.fontSize = (int)(SH*0.08f);
		btnSoundOff.fontSize = (int)(SH*0.08f);
	}
	
	void playSound()
	{
		if(sound == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}
}
