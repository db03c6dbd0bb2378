/*
 * xUnit tests that play the game through Program.Run commands and check the screen line, the
 * captured console output (sounds and opened links) and component fields. The constructor resets
 * the stored record, rebuilds level 0 and redirects the console to a writer. Printed reads that
 * writer and clears it, so each check sees only what came after the previous call.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is static: these run one after another, each from a fresh level 0.
public class GameTests {
	StringWriter output=new StringWriter();
	public GameTests(){
		PlayerPrefs.SetInt("Record",0);
		Program.Load();
		Console.SetOut(output);
	}
	static string Run(string command)=>Program.Run(command);
	static GameObject Find(string name)=>GameObject.Find(name);
	static Control Player=>Find("Player").GetComponent<Control>();
	string Printed(){var s=output.ToString();output.GetStringBuilder().Clear();return s;}
	/// <summary>
	/// Clicks Start, passes one gate per trigger and ends on a Pipe hit; as
	/// GatesScoreAndSpawnFloors shows, scores read 0 then 1 after the first two gates, so Crash(2)
	/// ends with 1.
	/// </summary>
	string Crash(int gates){
		Run("click 0 -3");
		for(int i=0;i<gates;i++) Run("trigger Blank");
		return Run("hit Pipe");
	}

	[Fact] public void ClickOnStartStartsTheRun(){
		Run("click 0 -3");
		Assert.Null(Find("Start"));
		Assert.NotNull(Find("Score"));
		Run("step 5");
		// A speed of 3 over 5 frames of 0.02 gives 3 × 0.02 × 5 = 0.3.
		Assert.Equal(0.3f,Player.transform.position.x,3);
	}

	[Fact] public void TapJumpsTheSameWhateverTheFallAndTheCameraFollows(){
		Run("click 0 -3");
		Run("step 60");
		Printed();
		Run("click 5 5");
		Assert.Contains("sound tap",Printed());
		// The jump of 300 times the 0.02 step gives 6, even after 60 frames of falling.
		Assert.Equal(6f,Player.rigidbody2D.velocity.y,3);
		Assert.Equal(Player.transform.position.x+2,Find("Main Camera").transform.position.x);
	}

	[Fact] public void GatesScoreAndSpawnFloors(){
		Run("click 0 -3");
		Printed();
		Assert.EndsWith("Score: 0 | floors 48",Run("trigger Blank"));
		Assert.DoesNotContain("sound point",Printed());
		Assert.EndsWith("Score: 1 | floors 48,96",Run("trigger Blank"));
		Assert.Contains("sound point",Printed());
	}

	[Fact] public void CrashShowsTheEndWindowAndKeepsTheRecordUnlessBeaten(){
		Run("click 0 -3");
		Run("hit Top");
		Assert.False(Player.died);
		Assert.Null(Find("EndGame"));
		// Record shows 1 because the reset record of 0 is beaten; after the record is set to 5,
		// the same run leaves it at 5.
		Assert.EndsWith("| EndScore: 1 | Record: 1 | floors 48,96",Crash(2));
		Assert.Contains("sound crash",Printed());
		Assert.Equal(-24,Player.transform.position.y);
		Assert.True(Player.rigidbody2D.isKinematic);
		Assert.Null(Find("Score"));
		PlayerPrefs.SetInt("Record",5);
		Program.Load();
		Assert.EndsWith("| EndScore: 1 | Record: 5 | floors 48,96",Crash(2));
	}

	[Fact] public void RestartRebuildsTheMenuAndKeepsTheMusic(){
		var music=Find("Music");
		Crash(1);
		Printed();
		Run("click -3 -6");
		Assert.Contains("sound level",Printed());
		Assert.Equal(-1,Player.score);
		Assert.NotNull(Find("Start"));
		Assert.Same(music,Find("Music"));
		Assert.Single(Application.scene,o=>o.name=="Music");
	}

	[Fact] public void TweetAndGetItOpenTheirLinks(){
		Run("click 0 -6");
		Assert.Contains("open http://shop.example/",Printed());
		Crash(3);
		Run("click 3 -6");
		Assert.Contains("open http://twitter.com/home?status=I%20made%202%20points",Printed());
	}

	[Fact] public void TouchPressesTheButtonUnderIt(){
		Run("touch 5 5");
		Assert.NotNull(Find("Start"));
		Printed();
		Run("touch 0 -6");
		Run("touch 0 -6");
		// Both touches count because Frame clears the touches after each frame.
		Assert.Equal(2,Printed().Split("open http://shop").Length-1);
		Run("touch 0 -3");
		Assert.Null(Find("Start"));
		Assert.False(Player.rigidbody2D.isKinematic);
	}

	[Fact] public void PhraseShowsOneOfItsPhrases(){
		Run("step 1");
		var phrases=Find("Phrase").GetComponent<Cuatephrases>();
		Assert.Contains(phrases.label.text,phrases.prhases);
	}
}
