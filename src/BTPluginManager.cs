/*
 * Runs the two-player Bluetooth setup and message exchange by calling Java methods on the current
 * Android activity. Start gets the activity through _Init and resets the shared Globals. The
 * connect button checks the two names and starts Bluetooth. From then on, Update polls every 61
 * frames. While not connected, each poll moves on to connectBTDevice, then discovery until a
 * friend address appears, then connectFriendDevice. Once connected, each poll sends the local dino
 * choice or the latest attack. receiveMessageFromJava parses the friend's "D<n>" and
 * "A<count>.<value>[.R]" texts into Globals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using AOT;
using System;
using System.Net.NetworkInformation;

public class BTPluginManager : MonoBehaviour {

	public InputField myNameInputField;
	public InputField friendNameInputField;
	public Text multiUIStatusMessage;
	public Text javaDebugText;

	/// <summary>
	/// Holds the Unity activity returned by _Init; every plugin method is a Call of that Java
	/// method name on it, so a failed _Init leaves it null and those calls throw.
	/// </summary>
	private AndroidJavaObject _AndroidpluginObj = null;

	/// <summary>
	/// These three flags only advance in this order. Update clears all of them together when
	/// Globals.resetBTFlags is raised.
	/// </summary>
	private bool btStepStartFlag = false; //  yourName, friendName 설정 완료
	private bool btStepConnectFlag = false; // Your Device 연결(setListeningService) 완료
	private bool btStepConnectFriendFlag = false; // Friend Device 연결(connectDevice) 완료

	private int counter = 0;
	/// <summary>
	/// Counts connected polls and empty receives; any non-empty received message resets it to zero.
	/// </summary>
	private int noReceivedMsgCount = 0;
	private bool toggleSendReceiveFlag = false;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("Starting BTPluginManager");
		// Attaches this thread to the Java VM before _Init makes its first JNI call.
		AndroidJNI.AttachCurrentThread ();	
		_Init();

		counter = 0;
		noReceivedMsgCount = 0;
		// Clears status, dino choices and attack counts so a new session starts unconnected and
		// with nothing sent or received.
		Globals.btStatus = Globals.BT_STATE_NONE;
		Globals.btSelectedDino = 0;
		
		Globals.btReceivedDino = 0;
		Globals.btAttackCount = 0;
		Globals.btReceivedAttackCount = 0;
		btStepStartFlag = false;
		btStepConnectFlag = false;
		btStepConnectFriendFlag = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		counter += 1;

		// counter runs 1..61 and resets below, so this block runs once every 61 frames.
		if (counter > 60)
		{
			
			getBTStatus(); // 상태를 확인하여 다음 단계로 진행할지 결정합니다.
			// While connected, every poll resends the current state, so the peer keeps getting the
			// latest choice or attack until it changes.
			if(Globals.btStatus == Globals.BT_STATE_CONNECTED) // 3단계 connected(BT Plugin 까지는)
			{
				//자신의 선택값 전송
				sendMyMessage();
				noReceivedMsgCount += 1;
				if( noReceivedMsgCount > 100 ) // 일단 한참 수신이 없으면 그냥 넘어갑니다.
				{
				}
			}
			else //3단계가 아니라면 각 단계를 처리합니다.
			{
				// This step only runs after multiConnectButton has set btStepStartFlag. That means
				// connectBTDevice always follows startBT by at least one poll.
				if( btStepStartFlag && !btStepConnectFlag )
				{
					//host_name, friend_name을 파라미터로 setListeningService 시작
					connectBTDevice();
					btStepConnectFlag = true;
					multiUIStatusMessage.text = "connecting BT Device (auto)";
				}
				// Both steps can run in the same poll: once connectBTDevice sets btStepConnectFlag
				// above, the friend address is checked right away.
				if( btStepConnectFlag && !btStepConnectFriendFlag )
				{
					//devices에 friend Name이 들어있는 Address 가져와서 connectDevice 
					string friendDeviceAddress = getFriendDeviceAddress();
					// An empty address means the friend is not yet known, so discovery is
					// restarted on every poll until one appears.
					if( friendDeviceAddress.Length != 0 )
					{
						stopDiscovery();
						makeNotDiscoverable();
						connectFriendBTDevice();
						multiUIStatusMessage.text = "BT connecting FRIEND device (auto) " + friendDeviceAddress;
						btStepConnectFriendFlag = true;
					}
					else
					{
						doDiscovery();
						multiUIStatusMessage.text = "discovering FRIEND device (auto)";
					}
				}
			}
			
			//카운터 제거
			counter = 0;
		}
		
		// Checked on every frame, not only on poll frames, so a reset takes effect on the very
		// next frame.
		if( Globals.resetBTFlags )
		{
			btStepStartFlag = false;
			btStepConnectFlag = false;
			btStepConnectFriendFlag = false;
			Globals.resetBTFlags = false;

		}
	}
	
	void OnDestroy()
	{

		if( _AndroidpluginObj != null )
		{
			_AndroidpluginObj.Dispose ();
		}
	}
	
	/// <summary>
	/// Overwrites Globals.btStatus with the plugin's value; the status text is only changed when
	/// that value is BT_STATE_CONNECTED.
	/// </summary>
	public void getBTStatus()
	{
		Globals.btStatus = _AndroidpluginObj.Call<int>("getBTStatus");

		//btconnected 상태이면 메시지 변경한다.
		if (Globals.btStatus == Globals.BT_STATE_CONNECTED)
		{
			multiUIStatusMessage.text = "BT connected. press GO button";
		}
	}
	
	public void startBT()
	{
		_AndroidpluginObj.Call<int>("startBT");
	}
	
	public void doDiscovery()
	{
		_AndroidpluginObj.Call<int>("doDiscovery");
	}

	public void stopDiscovery()
	{
		_AndroidpluginObj.Call<int>("stopDiscovery");
	}

	public void makeDiscoverable()
	{ 
		_AndroidpluginObj.Call<int>("makeDiscoverable");
	}
	
	public void makeNotDiscoverable()
	{ 
		_AndroidpluginObj.Call<int>("makeNotDiscoverable");
	}

	public void connectBTDevice()
	{
		_AndroidpluginObj.Call<int>("connectBTDevice", Globals.myName, Globals.friendName);
	}

	string getFriendDeviceAddress()
	{
		return _AndroidpluginObj.Call<string>("getFriendDeviceAddress");
	}

	public void connectFriendBTDevice()
	{
		_AndroidpluginObj.Call<int>("connectFriendDevice");
	}

	/// <summary>
	/// Each press does the next manual step. The first valid press starts Bluetooth. Presses before
	/// the friend connect restart discovery. Later presses retry connectFriendDevice if an address
	/// is known and the link is not up yet.
	/// </summary>
	public void multiConnectButton()
	{
		if(Globals.playerMode == Globals.MULTI_PLAYER_MODE) ///  only, when multi-mode!!
		{

		if( !btStepStartFlag )
		{
			Globals.myName = myNameInputField.text;
			Globals.friendName = friendNameInputField.text;
			// Rejects empty names and a friend name equal to one's own, e.g. "kim" and "kim".
			if (Globals.myName.Length == 0 || Globals.friendName.Length == 0 || Globals.myName.Equals (Globals.friendName)) 
			{
				multiUIStatusMessage.text = "Input You & Friend Name correctly";
			} 
			else
			{
				// If already connected, btStepStartFlag stays false, so later presses land in this
				// branch again.
				if( Globals.btStatus == Globals.BT_STATE_CONNECTED )
				{
					//패스
				}
				else
				{
					startBT();
					btStepStartFlag = true;
					multiUIStatusMessage.text = "starting BT";
				}
			}
		}
		else if( !btStepConnectFriendFlag )
		{
			doDiscovery();
			multiUIStatusMessage.text = "discovering FRIEND device (manual)";
		}
		else
		{
			// 둘 다 BT Connect 연결이 완료 되지 않았으면 실행되면 안된다.
			if( Globals.btStatus == Globals.BT_STATE_CONNECTED )
			{
				//패스
			}
			else
			{
				string friendDeviceAddress = getFriendDeviceAddress();
				if( friendDeviceAddress.Length != 0 )
				{
					stopDiscovery();
					makeNotDiscoverable();
					connectFriendBTDevice();
					multiUIStatusMessage.text = "BT connecting FRIEND device (manual)" + friendDeviceAddress;
				}
			}
		}

		}
		else
		{
			multiUIStatusMessage.text = "current mode is not MULTI USER mode";
		}
	}

	/// <summary>
	/// Chooses the outgoing text. With no dino chosen it sends BT_MSG_ALIVE; with dino 3 and no
	/// attacks it sends "D3". With btAttackCount 2 and btAttacks[1] = 102 it sends "A2.102", or
	/// "A2.102.R" once btReceivedAttacks[1] is non-zero.
	/// </summary>
	public void sendMyMessage()
	{
		string sendMsg = string.Empty;
		
		if( Globals.btSelectedDino == 0 )
		{
			sendMsg = Globals.BT_MSG_ALIVE;
		}
		else
		{
			if( Globals.btAttackCount > 0 )
			{
				sendMsg = "A" + Globals.btAttackCount + "." + Globals.btAttacks[Globals.btAttackCount-1]; 
				if( Globals.btReceivedAttacks[Globals.btAttackCount-1] != 0 )
				{
					sendMsg += ".R"; // ACK
				}
			}
			else
			{
				sendMsg = "D" + Globals.btSelectedDino;
			}
		}
		_AndroidpluginObj.Call<int>("sendMessageFromUnity", sendMsg);
		// Keeps the last text sent in Globals.btSendMsg.
		Globals.btSendMsg = sendMsg;
	}
	
	/// <summary>
	/// Parses one peer message. "D4" sets btReceivedDino to 4, while "D0" or "D9" is ignored.
	/// "A3.105" is stored only when two attacks were received before; it sets the count to 3 and
	/// btReceivedAttacks[2] to 105. "A3.105.R" arriving when the count is already 3 sets
	/// btReceivedAttackAcks[2] to 1. Skipped, repeated or out-of-range counts change nothing.
	/// </summary>
	public void receiveMessageFromJava(string receivedMsg)
	{
		if (receivedMsg.Length != 0) {
			Globals.btRecvMsg = receivedMsg;
			noReceivedMsgCount = 0; // 수신 값이 있으면 초기화

			if (receivedMsg.StartsWith ("D")) {
				// in select
				string dinoString = receivedMsg.Substring(1);
				int result;
				if (int.TryParse(dinoString, out result) && result > 0 && result < 9) {
					Globals.btReceivedDino = result;
				}
			}

			if (receivedMsg.StartsWith ("A") && receivedMsg.Contains ("."))
			{
				// "A3.105.R" splits into "A3", "105" and "R", so the attack value is always the
				// second part.
				string[] parsedMsg = receivedMsg.Split ('.');
				
				string attText = parsedMsg [0].Substring (1);
				int attCount;
				int att;
				
				if (int.TryParse (attText, out attCount) && int.TryParse (parsedMsg [1], out att)) {
					if (attCount == Globals.btReceivedAttackCount + 1 &&
					    attCount >= 1 && attCount <= Globals.btReceivedAttacks.Length) {
						Globals.btReceivedAttackCount = attCount;
						Globals.btReceivedAttacks [attCount - 1] = att;
					} else if (attCount == Globals.btReceivedAttackCount && receivedMsg.EndsWith ("R") &&
					           attCount >= 1 && attCount <= Globals.btReceivedAttackAcks.Length) {
						Globals.btReceivedAttackAcks [attCount - 1] = 1;
					}
				}
			}
			// Appends a debug line with the raw text, the received attack count and, if any, the
			// last received attack and its ack flag.
			javaDebugText.text = javaDebugText.text + 
				"\nRECV:" + receivedMsg + "," + 
					Globals.btReceivedAttackCount;
			if (Globals.btReceivedAttackCount > 0) {
				javaDebugText.text = javaDebugText.text + "," + 
					Globals.btReceivedAttacks [Globals.btReceivedAttackCount - 1] + "," + 
					Globals.btReceivedAttackAcks [Globals.btReceivedAttackCount - 1];
			}
		} else {
			// An empty message counts as a missed receive, the same as a connected poll with no
			// reply.
			noReceivedMsgCount += 1;
		}
	}
	
	string readMessage()
	{
		return _AndroidpluginObj.Call<string>("readMessageFromUnity");
	}

	public void exitFunction()
	{
		Application.Quit ();
	}
	
	public void javaDebugMessage(string dbgmsg)
	{
		javaDebugText.text = javaDebugText.text + "\nDBG : " + dbgmsg;
	}

	#region DLL_INIT
	/// <summary>
	/// Returns 0 when the current activity was obtained and -1 when it is null.
	/// </summary>
	int _Init()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		if ( jc != null )
		{
			//UnityActivity()는 com.unity3d.player.UnityPlayerNativeActivity Class로 onNewIntent 등등 사용 가능
			_AndroidpluginObj = jc.GetStatic<AndroidJavaObject>("currentActivity");  
			jc.Dispose();	//do not need read java info; so release it!!
			
			if( _AndroidpluginObj == null )
			{
				return -1;
			}
			return 0;
		}
		return -1;
	}
	#endregion //DLL_INIT
} // public class BTPluginManager : MonoBehaviour
