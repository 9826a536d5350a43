/*
 * Checks the fight rules: the damage of each pairing listed of rock, paper, scissors and dice, the
 * two ends of the dinosaur list on the select screen, and a record in PlayerPrefs.txt that
 * survives a rebuilt scene but starts over once edited by hand.
 */
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RulesTests : GameTest
{
	private const int R = Globals.ATTACK_ROCK, P = Globals.ATTACK_PAPER, S = Globals.ATTACK_SCISSOR;

	[Fact]
	public void TheDamageTable()
	{
		// your attack, the friend's, then your bar and the friend's after the round; dice 1-4 count as
		// rock, 5-8 as paper, 9-12 as scissors, and dice against dice costs the lower ten a pip.
		int[,] table = {
			{ P, P, 100, 100 }, { P, R, 100, 70 }, { P, S, 70, 100 }, { P, 3, 100, 70 }, { P, 6, 100, 100 }, { P, 10, 70, 100 },
			{ R, P, 70, 100 }, { R, R, 100, 100 }, { R, S, 100, 70 }, { R, 2, 100, 100 }, { R, 7, 70, 100 }, { R, 11, 100, 70 },
			{ S, P, 100, 70 }, { S, R, 70, 100 }, { S, S, 100, 100 }, { S, 4, 70, 100 }, { S, 5, 100, 70 }, { S, 12, 100, 100 },
			{ 2, P, 70, 100 }, { 2, R, 100, 100 }, { 2, S, 100, 70 }, { 2, 2, 100, 100 }, { 2, 7, 50, 100 }, { 4, 1, 100, 70 },
			{ 6, P, 100, 100 }, { 6, R, 100, 70 }, { 6, S, 70, 100 }, { 8, 12, 60, 100 }, { 8, 5, 100, 70 },
			{ 10, P, 100, 70 }, { 10, R, 70, 100 }, { 10, S, 100, 100 }, { 12, 1, 100, 0 }, { 9, 9, 100, 100 },
		};
		// Dice against dice costs ten per pip of the gap: 2 against 7 leaves your bar at 50, 8
		// against 12 at 60, and 12 against 1 takes 110 from the friend, stopping at 0. Each row
		// builds a new scene and runs a frame first, and the tuple carries the row's inputs, so a
		// failure names its row.
		for (int i = 0; i < table.GetLength(0); i++)
		{
			Scenes.Game();
			Play("wait 1");
			ToFight();
			Round(table[i, 0], table[i, 1]);
			Assert.Equal((table[i, 0], table[i, 1], (float)table[i, 2], (float)table[i, 3]),
				(table[i, 0], table[i, 1], Bar("LeftPower"), Bar("RightPower")));
		}
	}

	[Fact]
	public void TheSelectArrowsStopAtEachEnd()
	{
		Play("click START", "click GO");
		// The list holds eight dinosaurs: LEFT is refused on the first, and seven RIGHTs reach
		// Tyrannosaurus, where RIGHT is refused and shows no image.
		Assert.Equal("LEFT can't be touched now\n", Play("click LEFT"));
		for (int i = 0; i < 7; i++) Play("click RIGHT");
		string screen = Show();
		Assert.Contains("button LEFT \"LEFT\" touchable image left\n  button RIGHT \"RIGHT\" untouchable image none\n  image Dinosaur tyrannosaurus", screen);
		Assert.Contains("text Description: Tyrannosaurus", screen);
		Assert.Equal("RIGHT can't be touched now\n", Play("click RIGHT"));
		// One LEFT gives Triceratops, and six more return to Velociraptor.
		Play("click LEFT");
		Assert.Contains("button RIGHT \"RIGHT\" touchable image right\n  image Dinosaur triceratops", Show());
		for (int i = 0; i < 6; i++) Play("click LEFT");
		Assert.Contains("button LEFT \"LEFT\" untouchable image none\n  button RIGHT \"RIGHT\" touchable image right\n  image Dinosaur velociraptor", Show());
	}

	[Fact]
	public void TheRecordOutlivesARestartAndAnEditedOneIsNotBelieved()
	{
		Assert.Equal("YOU 1 : 0 COM", Match(true));
		Scenes.Game();
		Play("wait 1");
		Assert.Equal("YOU 1 : 1 COM", Match(false));
		// The record sits in PlayerPrefs.txt in the test's own folder, with the colon written as
		// %3A. Once the friend's 1:1 is changed to 9:1, the next win reads 1 : 0, so the edited
		// record is counted from zero.
		File.WriteAllText("PlayerPrefs.txt", File.ReadAllText("PlayerPrefs.txt").Replace("COM=1%3A1", "COM=9%3A1"));
		Scenes.Game();
		Play("wait 1");
		Assert.Equal("YOU 1 : 0 COM", Match(true));
	}

	/// <summary>Plays a match of four rounds of 30 won or lost; returns the retry popup's record.</summary>
	private static string Match(bool win)
	{
		ToFight();
		for (int round = 0; round < 4; round++)
		{
			// Paper against rock wins by 30 each round, rock against paper loses by 30, and four
			// rounds end the match.
			Round(win ? P : R, win ? R : P);
			Play("wait 401");
		}
		// After the match, FIGHT and one frame open the retry popup, whose ScoreText is returned.
		Play("click FIGHT", "wait 1");
		return Scene.Find("ScoreText").GetComponent<Text>().text;
	}
}
