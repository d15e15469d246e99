// The game played through the scripts on the scenes that the example builds, as a player would.
using UnityEngine;
using Xunit;

// the stand-in's statics are shared
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Application.hasQuit = false;
	}

	/// <summary>
	/// Looks at the last repaint pass only and returns null when nothing with that text was drawn.
	/// </summary>
	static GUI.Drawn drawn(string text)
	{
		return GUI.drawn.Find(d => d.text == text);
	}

	[Fact]
	public void MainMenuPlaysLinksTogglesSoundAndQuits()
	{
		Program.load("mainScene");
		// With prefs cleared, loading the main menu is enough to set sound to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Program.command("click MORE");
		Assert.Equal("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", Application.urlOpened);
		Assert.Equal("btn_sound", AudioSource.played.name);
		Program.command("click SOUND");
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Assert.Equal("btnSoundOff", drawn("SOUND").style);
		Program.command("click MORE");
		// The click still plays a frame, but command clears played first, so null means nothing
		// sounded.
		Assert.Null(AudioSource.played);
		Program.command("click SOUND");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("btnStyle", drawn("SOUND").style);
		Program.command("back");
		Assert.NotNull(drawn("QUIT?"));
		Program.command("click NO");
		Assert.NotNull(drawn("MAIN MENU"));
		Program.command("click PLAY");
		Assert.Equal("LevelsList", Program.scene);
		Assert.Equal("btn_sound", AudioSource.played.name);
		Program.load("mainScene");
		Program.command("back");
		Program.command("click YES");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void LevelListOpensOnlyUnlockedLevels()
	{
		PlayerPrefs.SetInt("sound", 1);
		Program.load("LevelsList");
		Program.command("click 1");
		Assert.Equal("scene1", Program.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("currLevel"));
		Program.load("LevelsList");
		Program.command("tap 300 160");
		Assert.Equal("btn_sound", AudioSource.played.name);
		Assert.Equal("LevelsList", Program.scene);
		// A level is unlocked by a levelN pref of 1, the same key SceneMenu writes on completion.
		PlayerPrefs.SetInt("level2", 1);
		Program.load("LevelsList");
		Program.command("click 2");
		Assert.Equal("scene2", Program.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("currLevel"));
		Program.load("LevelsList");
		Program.command("back");
		Assert.Equal("mainScene", Program.scene);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void AnimalFliesAtTheFirstHitAndFallsAtTheSecond(int n)
	{
		Program.load("scene1");
		GameObject animal = GameObject.Find("animal" + n);
		// A hit by anything not named AS_Bullet(Clone) scores nothing and starts no animation.
		Program.hit("" + n, new GameObject("Rock"));
		Program.step();
		Assert.Equal(0, SceneMenu.score);
		Assert.Null(animal.GetComponent<Animation>().playing);

		Program.command("shoot " + n);
		Assert.Equal(10, SceneMenu.score);
		Assert.Equal("fly", animal.GetComponent<Animation>().playing);
		float z = animal.transform.position.z;
		// wait 0.4 plays 12 loop frames and a closing step: 13 × 0.03125 = 0.40625 s with z
		// unchanged, and 7 more frames move it.
		Program.command("wait 0.4");
		Assert.Equal(z, animal.transform.position.z);
		Program.command("wait 0.2");
		Assert.True(animal.transform.position.z > z);

		// Sent without a step, the second bullet hit adds 20 for 30, counts one dead enemy and
		// raises enemyChk for SceneMenu's next Update.
		Program.hit("" + n, new GameObject("AS_Bullet(Clone)"));
		Assert.Equal(30, SceneMenu.score);
		Assert.Equal(1, SceneMenu.deadEnemy);
		Assert.Equal(1, SceneMenu.enemyChk);
		Assert.Equal("FallingToHitTheFloor", animal.GetComponent<Animation>().playing);
		Assert.True(animal.GetComponent<Collider>().enabled);

		Program.load("scene1");
		animal = GameObject.Find("animal" + n);
		Program.command("lake " + n);
		Assert.Equal("swim", animal.GetComponent<Animation>().playing);
		Program.command("shoot " + n);
		Program.command("shoot " + n);
		// Two shots on a swimming animal turn its collider off, so later hits pass through.
		Assert.False(animal.GetComponent<Collider>().enabled);
		// wait 2.9 plays 93 frames (2.90625 s) and the animal remains; wait 0.1 adds 4 more (0.125
		// s) and it is gone.
		Program.command("wait 2.9");
		Assert.NotNull(GameObject.Find("animal" + n));
		Program.command("wait 0.1");
		Assert.Null(GameObject.Find("animal" + n));
	}

	[Fact]
	public void KillingEveryAnimalCompletesTheLevelAndUnlocksTheNext()
	{
		PlayerPrefs.SetInt("level3", 1);
		Program.load("LevelsList");
		Program.command("click 3");
		for(int n = 1; n <= 4; n++)
		{
			Assert.Null(drawn("LEVEL COMPLETE"));
			Assert.Equal(0, PlayerPrefs.GetInt("level4"));
			Program.command("shoot " + n);
			// Each animal scores 10 and then 20, so four give 4 × 30 = 120.
			Program.command("shoot " + n);
		}
		Assert.NotNull(drawn("LEVEL COMPLETE"));
		Assert.NotNull(drawn("SCORE: 120"));
		Assert.Equal(1, PlayerPrefs.GetInt("level4"));
		Program.command("click NEXT");
		// NEXT asks for LevelsList, where a button labelled 4 is drawn.
		Assert.NotNull(drawn("4"));
	}
}
