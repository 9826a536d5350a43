using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code the way the game's scenes hold them: GameObjects with the
/// scripts attached, their public fields wired, canvases with their children in the order the
/// scripts expect, and each button bound to the method its scene calls on click.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These names serve three uses: GameObject names, DinoPlayer field names set by reflection in
	/// Game, and the list Host.Show checks for dinosaurs in view. A name with no such public field
	/// makes GetField return null and SetValue throw.
	/// </summary>
	public static readonly string[] DINOS = {
		"tirano1", "tirano2", "veloci1", "veloci2", "ankylo1", "ankylo2", "bronto1", "bronto2",
		"carno1", "carno2", "tricera1", "tricera2", "spino1", "spino2", "stego1", "stego2" };

	public static void Game()
	{
		Scene.New();
		// One clip object serves both the controller's roar and DinoPlayer's attack roar.
		AudioClip roar = Named<AudioClip>("roar");

		// Host.Show finds the camera by the name "Main Camera".
		Camera mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
		mainCamera.gameObject.AddComponent<OrbitCamera>();
		new GameObject("Admob").AddComponent<Admob>();
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.mainCamera = mainCamera;
		game.mainTrexRoar = roar;
		game.startToFight = Named<AudioClip>("startToFight");
		game.rockSprite = Named<Sprite>("rock");
		game.paperSprite = Named<Sprite>("paper");
		game.scissorSprite = Named<Sprite>("scissor");
		game.dinoVelociImage = Named<Sprite>("velociraptor");
		game.dinoStegosImage = Named<Sprite>("stegosaurus");
		game.dinoSpinosImage = Named<Sprite>("spinosaurus");
		game.dinoBrontosImage = Named<Sprite>("brontosaurus");
		game.dinoAnkylosImage = Named<Sprite>("ankylosaurus");
		game.dinoCarnosImage = Named<Sprite>("carnosaurus");
		game.dinoTriceraImage = Named<Sprite>("triceratops");
		game.dinoTiranoImage = Named<Sprite>("tyrannosaurus");
		game.leftButtonImage = Named<Sprite>("left");
		game.rightButtonImage = Named<Sprite>("right");
		game.noneButtonImage = Named<Sprite>("none");

		game.mainUICanvas = NewCanvas("Main");
		// Each method group becomes an Action bound to this controller, so a click calls it on
		// this very instance.
		NewButton(game.mainUICanvas, "START", game.startFunction);
		NewButton(game.mainUICanvas, "EXIT", game.exitFunction);

		game.multiUICanvas = NewCanvas("Mode");
		game.multiUICamera = NewCamera("ModeCamera");
		NewChild<Toggle>(game.multiUICanvas, "MULTI").onClick = game.selectMultiUser;
		NewChild<Toggle>(game.multiUICanvas, "SINGLE").onClick = game.selectSingleUser;
		BTPluginManager bt = new GameObject("BTPlugin").AddComponent<BTPluginManager>();
		bt.myNameInputField = NewChild<InputField>(game.multiUICanvas, "MYNAME");
		bt.friendNameInputField = NewChild<InputField>(game.multiUICanvas, "FRIENDNAME");
		// One Text is shared, so status written by the controller or by the Bluetooth manager
		// lands in the same place.
		game.multiUIStatusMessage = bt.multiUIStatusMessage = NewText(game.multiUICanvas, "Status", "");
		NewButton(game.multiUICanvas, "CONNECT", bt.multiConnectButton);
		NewButton(game.multiUICanvas, "GO", game.multiGoButton);

		game.selectUICanvas = NewCanvas("Select");
		game.selectUICamera = NewCamera("SelectCamera");
		NewButton(game.selectUICanvas, "SELECT", game.selectDinoFinishedFunction);
		// The arrows start with their sprites, so Show reports them as "image left" and "image
		// right".
		NewButton(game.selectUICanvas, "LEFT", game.selectDinoLeftButton).image.sprite = game.leftButtonImage;
		NewButton(game.selectUICanvas, "RIGHT", game.selectDinoRightButton).image.sprite = game.rightButtonImage;
		game.dinoSelectImage = NewChild<Image>(game.selectUICanvas, "Dinosaur");
		game.dinoExpText = NewText(game.selectUICanvas, "Description", "");

		game.fightUICanvas = NewCanvas("Fight");
		NewButton(game.fightUICanvas, "FIGHT", game.selectAttackFunction);
		game.leftPlayerName = NewText(game.fightUICanvas, "LeftName", "");
		game.rightPlayerName = NewText(game.fightUICanvas, "RightName", "");
		game.powerLeft = NewChild<Slider>(game.fightUICanvas, "LeftPower");
		game.powerRight = NewChild<Slider>(game.fightUICanvas, "RightPower");
		game.leftPoint = NewText(game.fightUICanvas, "LeftPoint", "");
		game.rightPoint = NewText(game.fightUICanvas, "RightPoint", "");
		game.leftAttackImage = NewChild<Image>(game.fightUICanvas, "LeftAttack");
		game.leftAttackText = NewText(game.fightUICanvas, "LeftDice", "");
		game.vsAttackText = NewText(game.fightUICanvas, "VS", "VS");
		game.rightAttackImage = NewChild<Image>(game.fightUICanvas, "RightAttack");
		game.rightAttackText = NewText(game.fightUICanvas, "RightDice", "");

		game.attackUICanvas = NewCanvas("Attack");
		game.attackUICamera = NewCamera("AttackCamera");
		NewButton(game.attackUICanvas, "ROCK", game.rockFunction);
		NewButton(game.attackUICanvas, "PAPER", game.paperFunction);
		NewButton(game.attackUICanvas, "SCISSOR", game.scissorFunction);
		NewButton(game.attackUICanvas, "DICE", game.diceFunction);
		NewButton(game.attackUICanvas, "START", game.startFightFunction);

		// Both popups have YES and NO buttons; the host clicks the first touchable one of a given
		// name.
		game.exitPopupCanvas = NewCanvas("ExitPopup");
		NewText(game.exitPopupCanvas, "Question", "EXIT ?");
		NewButton(game.exitPopupCanvas, "YES", game.exitPopupYesFunction);
		NewButton(game.exitPopupCanvas, "NO", game.exitPopupNoFunction);

		game.retryPopupCanvas = NewCanvas("RetryPopup");
		NewText(game.retryPopupCanvas, "ScoreText", "");
		NewText(game.retryPopupCanvas, "Question", "RETRY ?");
		NewButton(game.retryPopupCanvas, "YES", game.retryPopupYesFunction);
		NewButton(game.retryPopupCanvas, "NO", game.retryPopupNoFunction);

		game.btUICanvas = NewCanvas("BT");
		game.btUICamera = NewCamera("BTCamera");
		bt.javaDebugText = NewText(game.btUICanvas, "Debug", "");

		DinoPlayer dinoPlayer = new GameObject("DinoPlayer").AddComponent<DinoPlayer>();
		dinoPlayer.attackRoar = roar;
		// These texts join the Fight canvas last, so Show lists them after RightDice.
		dinoPlayer.leftDinoName = NewText(game.fightUICanvas, "LeftDino", "");
		dinoPlayer.rightDinoName = NewText(game.fightUICanvas, "RightDino", "");
		foreach (string name in DINOS)
		{
			GameObject dino = new GameObject(name);
			dino.AddComponent<Animation>();
			dino.transform.position = new Vector3(0f, -130f, 0f);
			// Looks up the DinoPlayer public field with the dinosaur's name and stores the
			// GameObject in it.
			typeof(DinoPlayer).GetField(name).SetValue(dinoPlayer, dino);
		}
	}

	/// <summary>The Bluetooth test screen.</summary>
	public static void BtTest()
	{
		Scene.New();
		// Named "BTPlugin" because it is the same SendMessage target as in Game.
		BTPluginTestManager bt = new GameObject("BTPlugin").AddComponent<BTPluginTestManager>();
		Canvas canvas = NewCanvas("BTTest");
		bt.yourNameInputField = NewChild<InputField>(canvas, "MYNAME");
		bt.friendNameInputField = NewChild<InputField>(canvas, "FRIENDNAME");
		NewButton(canvas, "CONNECT", bt.multiConnectButton);
		bt.btStatusText = NewText(canvas, "Status", "");
		NewButton(canvas, "ROCK", bt.rockFunction);
		NewButton(canvas, "PAPER", bt.paperFunction);
		NewButton(canvas, "SCISSOR", bt.scissorFunction);
		bt.yourMessageText = NewText(canvas, "YourMessage", "");
		NewButton(canvas, "CHECK", bt.checkReceivedMessage);
		bt.friendMessageText = NewText(canvas, "FriendMessage", "");
		bt.javaDebugText = NewText(canvas, "Debug", "");
		NewButton(canvas, "EXIT", bt.exitFunction);
	}

	/// <summary>
	/// Each asset is a bare object carrying only a name, which is all Show prints for sprites and
	/// for sounds played.
	/// </summary>
	private static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		T placeholder = new T();
		placeholder.name = name;
		return placeholder;
	}

	private static Canvas NewCanvas(string name)
	{
		return new GameObject(name).AddComponent<Canvas>();
	}

	private static Camera NewCamera(string name)
	{
		return new GameObject(name).AddComponent<Camera>();
	}

	private static T NewChild<T>(Component parent, string name) where T : Component, new()
	{
		// The child is appended to its parent's children, so call order is the order in which Show
		// lists the items.
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}

	private static Text NewText(Component parent, string name, string text)
	{
		Text label = NewChild<Text>(parent, name);
		label.text = text;
		return label;
	}

	/// <summary>A button named by its label, with an Image and a Text child that shows the label.</summary>
	private static Button NewButton(Component parent, string label, Action onClick)
	{
		// Describe reads the label through GetComponentInChildren<Text>. Its own Text test skips
		// this label Text, because the label's parent holds a Button.
		Button button = NewChild<Button>(parent, label);
		button.gameObject.AddComponent<Image>();
		button.onClick = onClick;
		NewText(button, label + "Label", label);
		return button;
	}
}
