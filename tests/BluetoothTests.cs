/*
 * Drives the two-player mode through the host's commands, against a Friend at the other end of a
 * loopback link. It covers the connect screen's checks, finding a friend by name, a whole match
 * where each round's attack and its acknowledgment cross both ways, the exact text of sent
 * messages, the parsing of received ones, and a separate test screen. Friend.Until runs frames
 * while the Friend's threads collect lines, so waits on the link poll for a result instead of
 * counting frames.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BluetoothTests : GameTest
{
	private static string Status()
	{
		return Scene.Find("Status").GetComponent<Text>().text;
	}

	[Fact]
	public void ConnectNeedsMultiModeAndTwoNames()
	{
		// CONNECT is refused while single mode is on.
		Play("click START", "click CONNECT");
		Assert.Equal("current mode is not MULTI USER mode", Status());
		// Both names set but equal is refused.
		Play("click MULTI", "type MYNAME me", "type FRIENDNAME me", "click CONNECT");
		Assert.Equal("Input You & Friend Name correctly", Status());
		// A FRIENDNAME command with nothing after it is refused with the same status.
		Play("type FRIENDNAME", "click CONNECT");
		Assert.Equal("Input You & Friend Name correctly", Status());
	}

	[Fact]
	public void ConnectFindsTheFriendByNameAndGoOpensTheSelect()
	{
		using Friend friend = Connect();
		// The select screen appears one frame after GO.
		Play("click GO", "wait 1");
		Assert.StartsWith("[Select]", Show());
	}

	private static Friend Connect()
	{
		// The friend's device file must be in the air before CONNECT, so the discovery shown after
		// 61 frames can find it; the status reads connected 122 frames later.
		Friend friend = Friend.Discoverable("pal");
		Play("click START", "click MULTI", "type MYNAME me", "type FRIENDNAME pal", "click CONNECT");
		Assert.Equal("starting BT", Status());
		Play("wait 61");
		Assert.Equal("discovering FRIEND device (auto)", Status());
		Play("wait 122");
		Assert.Equal("BT connected. press GO button", Status());
		// ALIVE is what the game sends while no dinosaur is chosen, so its arrival shows that
		// lines reach the friend; the caller disposes the returned Friend with using, which
		// deletes its device file.
		Friend.Until(() => friend.Got("ALIVE"));
		return friend;
	}

	[Fact]
	public void AMatchOverTheLink()
	{
		using Friend friend = Connect();
		// FIGHT stays blank and untouchable until the friend's dinosaur arrives; the game sends
		// its own as D1, and the friend's D5 shows on the right as Ankylosaurus.
		Play("click GO", "click SELECT", "wait 100");
		Assert.Contains("button FIGHT \"\" untouchable", Show());
		Friend.Until(() => friend.Got("D1"));
		friend.Send("D5");
		Friend.Until(() => Show().Contains("button FIGHT \"FIGHT\" touchable"));
		Assert.Contains("text LeftName: me\n  text RightName: pal\n", Show());
		Assert.Contains("text RightDino: Ankylosaurus", Show());
		for (int round = 1; round <= 4; round++)
		{
			// The friend chooses first in odd rounds, and long after in even ones.
			if (round % 2 == 1) friend.Send("A" + round + ".101");
			Play("click FIGHT", "click PAPER", "click START");
			// The game's attack carries .R only once the friend's attack for that round has
			// arrived, which happens before START in odd rounds.
			Friend.Until(() => friend.Got("A" + round + ".102" + (round % 2 == 1 ? ".R" : "")));
			Play("wait 500");
			// The friend sends its attack again 500 frames later; in even rounds this is the first
			// copy, and the game then answers with .R.
			friend.Send("A" + round + ".101");
			Friend.Until(() => friend.Got("A" + round + ".102.R"));
			friend.Send("A" + round + ".101.R");
			// Each round the game wins takes 30 from the right bar: 70, 40, 10, and round four
			// stops at 0 instead of -20.
			Friend.Until(() => Bar("RightPower") == 100 - 30 * round || round == 4 && Bar("RightPower") == 0);
			Assert.Equal(100, Bar("LeftPower"));
			Play("wait 401");
		}
		Assert.Contains("button FIGHT \"YOU WIN !!!\" touchable", Show());
		Assert.Equal("1:0", EncryptedPlayerPrefs.GetString("pal"));
	}

	[Fact]
	public void TheMessagesSent()
	{
		BTPluginManager bt = Scene.Find("BTPlugin").GetComponent<BTPluginManager>();
		string[] sent = new string[4];
		// Called directly on the scene the constructor built, with no frame run; each call leaves
		// its text in Globals.btSendMsg.
		bt.sendMyMessage();
		sent[0] = Globals.btSendMsg;
		Globals.btSelectedDino = 3;
		bt.sendMyMessage();
		sent[1] = Globals.btSendMsg;
		// With two attacks counted, the message names round 2 and the attack at index 1; once the
		// friend's attack at that index is set, .R is appended.
		Globals.btAttackCount = 2;
		Globals.btAttacks[1] = 7;
		bt.sendMyMessage();
		sent[2] = Globals.btSendMsg;
		Globals.btReceivedAttacks[1] = 101;
		bt.sendMyMessage();
		sent[3] = Globals.btSendMsg;
		Assert.Equal(new[] { "ALIVE", "D3", "A2.7", "A2.7.R" }, sent);
	}

	[Fact]
	public void TheMessagesReceived()
	{
		// All ten are queued, then one frame delivers them in order; the last D message, D8, is
		// the one that stays.
		string[] messages = { "D0", "D9", "Dx", "D8", "A2.5", "A1.5", "A1.6", "A1", "A1.5.R", "" };
		foreach (string message in messages)
		{
			Scene.SendMessage("BTPlugin", "receiveMessageFromJava", message);
		}
		Play("wait 1");
		Assert.Equal(8, Globals.btReceivedDino);
		// A2.5 for a round not reached, A1.6 after A1.5, and the bare A1 leave attack 0 at 5 and
		// attack 1 at 0; A1.5.R sets the acknowledgment.
		Assert.Equal((1, 5, 1), (Globals.btReceivedAttackCount, Globals.btReceivedAttacks[0], Globals.btReceivedAttackAcks[0]));
		Assert.Equal(0, Globals.btReceivedAttacks[1]);
		// The batch ends with an empty message, and the private counter read here by reflection is
		// expected at 1.
		FieldInfo silence = typeof(BTPluginManager).GetField("noReceivedMsgCount", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(1, silence.GetValue(Scene.Find("BTPlugin").GetComponent<BTPluginManager>()));
	}

	[Fact]
	public void TheTestScreenPairsSendsAndChecks()
	{
		// Unlike the game scene, this screen accepts the same name on both sides, and after 120
		// frames its device is in the air for the Friend to connect to.
		Scenes.BtTest();
		Play("wait 120");
		Assert.Equal("STATE_NONE (2)", Status());
		Play("click CONNECT");
		Assert.Equal("Input You & Friend Name correctly", Status());
		Play("type MYNAME twin", "type FRIENDNAME twin", "click CONNECT");
		Assert.Equal("starting BT", Status());
		Play("wait 120");
		using Friend friend = Friend.ConnectTo("twin");
		Friend.Until(() => Status().StartsWith("STATE_CONNECTED"));
		Play("click ROCK");
		Assert.Contains("text YourMessage: SEND : A1.101", Show());
		Friend.Until(() => friend.Got("A1.101"));
		friend.Send("hello");
		Text friendMessage = Scene.Find("FriendMessage").GetComponent<Text>();
		Friend.Until(() => friendMessage.text == "RECV : hello");
		friendMessage.text = "";
		// CHECK shows the last received message again, but only once: a second CHECK leaves the
		// text empty.
		Play("click CHECK");
		Assert.Equal("RECV : hello", friendMessage.text);
		friendMessage.text = "";
		Play("click CHECK");
		Assert.Equal("", friendMessage.text);
		Play("click EXIT");
		Assert.True(Scene.quit);
	}
}
