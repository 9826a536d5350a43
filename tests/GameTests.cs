/*
 * Plays the single-player game through the host's commands and checks the text that Show lists. It
 * covers the start-up menu, texts chosen by the LANG variable, the mode and select screens, the
 * fight layout, one round's timing frame by frame, a whole match with its record and retry, the
 * pause under escape, and exit. Each test begins on the scene that the GameTest constructor built
 * and ran one frame of.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void StartUpShowsTheMainMenuWithTheBannerHidden()
	{
		string screen = Show();
		Assert.StartsWith("[Main]\n  button START \"START\" touchable\n  button EXIT \"EXIT\" touchable\nbanner: 320x50 at Bottom, loaded, hidden\n", screen);
		Assert.Contains("camera: at (0.0, 1010.0, -70.0) looking (0.0, -0.1, 1.0)", screen);
		Assert.Contains("sounds: roar", screen);
		// GO sets the description with no frame run; the first dinosaur is Velociraptor.
		Play("click START", "click GO");
		Assert.StartsWith("Velociraptor", Scene.Find("Description").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void KoreanTextsWhenTheLanguageIsKorean()
	{
		// LANG is read when the scene is built, so the scene is built again after setting it;
		// finally clears it, so later tests, which run one at a time, get the default texts.
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		try
		{
			Scenes.Game();
			Play("wait 1", "click START", "click SINGLE", "click GO");
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", null);
		}
		Assert.Contains("text Description: 벨로시랩터", Show());
	}

	[Fact]
	public void StartOpensTheModeScreenAndGoTheDinosaurSelect()
	{
		Play("click START");
		Assert.StartsWith("[Mode]\n  toggle MULTI off\n  toggle SINGLE on\n  input MYNAME \"YOU\"\n  input FRIENDNAME \"COM\"\n", Show());
		// MULTI and SINGLE are Toggles under one parent, so turning one on turns the other off.
		Play("click MULTI");
		Assert.Contains("toggle MULTI on\n  toggle SINGLE off", Show());
		Assert.Contains("text Status: Input You & Friend Name and press CONNECT button", Show());
		// Without a connection, GO in multi mode is refused with a status; back in single mode it
		// opens the select screen after one frame.
		Play("click GO");
		Assert.Contains("text Status: BT STATE is not CONNECTED", Show());
		Play("click SINGLE");
		Assert.Contains("text Status: Press GO button to start Game.", Show());
		Play("click GO", "wait 1");
		string screen = Show();
		Assert.StartsWith("[Select]\n", screen);
		Assert.Contains("image Dinosaur velociraptor", screen);
		Assert.Contains("dinosaur tirano2 at (25.0, 1000.0, 0.0)", screen);
	}

	[Fact]
	public void SelectOpensTheFightScreenWithTheDinosaursFacingEachOther()
	{
		// RIGHT, RIGHT, LEFT leaves the choice one step right of Velociraptor, at Stegosaurus,
		// against Tyrannosaurus; the fight screen takes two frames to appear.
		Play("click START", "click GO", "click RIGHT", "click RIGHT", "click LEFT", "click SELECT", "wait 2");
		string screen = Show();
		Assert.StartsWith("[Fight]\n  button FIGHT \"FIGHT\" touchable\n  text LeftName: YOU\n  text RightName: COM\n"
			+ "  slider LeftPower 100\n  slider RightPower 100\n  text LeftPoint: 100\n  text RightPoint: 100\n"
			+ "  text LeftDino: Stegosaurus\n  text RightDino: Tyrannosaurus\n", screen);
		// The two models stand 25 either side of the centre, each facing the other.
		Assert.Contains("dinosaur tirano2 at (25.0, 1000.0, 0.0) facing (-1.0, 0.0, 0.0) playing idle", screen);
		Assert.Contains("dinosaur stego1 at (-25.0, 1000.0, 0.0) facing (1.0, 0.0, 0.0) playing idle", screen);
	}

	[Fact]
	public void ARoundRevealsTheAttacksAndTheWinnerAttacks()
	{
		ToFight();
		Play("click FIGHT");
		// The banner shows while an attack is chosen and is hidden again for the reveal.
		Assert.Contains("banner: 320x50 at Bottom, loaded, shown", Show());
		Play("click START", "wait 1");
		Assert.StartsWith("[Attack]", Show());
		Play("click PAPER", "click START");
		Assert.Equal(1, Globals.btReceivedAttackCount);
		// The other side's attack is set by hand after START, before the reveal 200 frames later.
		Globals.btReceivedAttacks[0] = Globals.ATTACK_ROCK;
		Play("wait 200");
		string screen = Show();
		Assert.Contains("button FIGHT \"\" untouchable", screen);
		Assert.Contains("banner: 320x50 at Bottom, loaded, hidden", screen);
		Assert.DoesNotContain("looking (0.0, -0.1, 1.0)", screen);
		Assert.DoesNotContain("image LeftAttack", screen);
		// The attacks appear one frame after FIGHT goes blank; paper beats rock and takes 30 from
		// the right bar.
		Play("wait 1");
		screen = Show();
		Assert.Contains("image LeftAttack paper\n  text VS: VS\n  image RightAttack rock", screen);
		Assert.Equal(70, Bar("RightPower"));
		// The loser plays die 230 frames later, while the winner's model has moved from -25 to 15
		// to bite; after 171 more, FIGHT is touchable again, 602 frames after START in all, the
		// same as Round's 201 plus the 401 that the match tests wait.
		Play("wait 230");
		screen = Show();
		Assert.Contains("dinosaur tirano2 at (25.0, 1000.0, 0.0) facing (-1.0, 0.0, 0.0) playing die", screen);
		Assert.Contains("dinosaur veloci1 at (15.0, 1000.0, 0.0) facing (1.0, 0.0, 0.0) playing bite", screen);
		Assert.Contains("sounds: roar", screen);
		Play("wait 171");
		Assert.Contains("button FIGHT \"FIGHT\" touchable", Show());
		// An empty return means no command was refused; a dice attack is a number from 1 to 12.
		Assert.Equal("", Play("click FIGHT", "click DICE", "click START"));
		Assert.InRange(Globals.btAttacks[1], 1, 12);
	}

	[Fact]
	public void AMatchEndsWithTheRecordAndARetry()
	{
		ToFight();
		// Scissors beats paper every round: the right bar goes 70, 40, 10, then 0.
		for (int round = 0; round < 4; round++)
		{
			Round(Globals.ATTACK_SCISSOR, Globals.ATTACK_PAPER);
			Play("wait 401");
		}
		Assert.Contains("button FIGHT \"YOU WIN !!!\" touchable", Show());
		Play("click FIGHT", "wait 1");
		Assert.StartsWith("[RetryPopup]\n  text ScoreText: YOU 1 : 0 COM\n", Show());
		// YES starts the fight over: the right bar is back at 100 and the raptor back at -25.
		Play("click YES", "wait 2");
		string screen = Show();
		Assert.Contains("slider RightPower 100", screen);
		Assert.Contains("dinosaur veloci1 at (-25.0, 1000.0, 0.0)", screen);
		// After the retry, FIGHT opens the attack screen, and it stays shown after the NO click.
		Play("click FIGHT", "click NO");
		Assert.StartsWith("[Attack]", Show());
	}

	[Fact]
	public void EscapePausesUnderTheExitPopup()
	{
		ToFight();
		// Within two frames escape opens the exit popup and sets timeScale to 0, so frames skip
		// FixedUpdate and FIGHT can't be touched under the popup.
		Play("key escape", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("button FIGHT \"FIGHT\" untouchable", Show());
		Play("click NO", "wait 1");
		Assert.Contains("button FIGHT \"FIGHT\" touchable", Show());
		// YES under the popup returns to the main menu, hiding the banner and removing the models
		// without quitting; escape on the main menu then sets Scene.quit.
		Play("key escape", "wait 2", "click YES", "wait 1");
		string screen = Show();
		Assert.StartsWith("[Main]", screen);
		Assert.Contains("banner: 320x50 at Bottom, loaded, hidden", screen);
		Assert.DoesNotContain("dinosaur", screen);
		Assert.False(Scene.quit);
		Play("key escape", "wait 2");
		Assert.True(Scene.quit);
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Play("click EXIT");
		Assert.True(Scene.quit);
	}
}
