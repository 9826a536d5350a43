/*
 * A test screen for the same Bluetooth handshake as BTPluginManager. It polls every 120 frames and
 * shows the state name with a frame-derived count. It reads the names straight from the input
 * fields and sends fixed attack strings from three buttons. Received text is shown as it arrives,
 * without parsing, and nothing is sent automatically once connected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using AOT;
using System.Net.NetworkInformation;

public class BTPluginTestManager : MonoBehaviour {

	public Text yourMessageText;
	public Text friendMessageText;
	public InputField yourNameInputField;
	public InputField friendNameInputField;
	public Text btStatusText;
	public Text javaDebugText;

	/// <summary>
	/// Holds the Unity activity from _Init; every plugin call goes through it, so it must be
	/// non-null before the first poll or button press.
	/// </summary>
	private AndroidJavaObject _AndroidpluginObj = null;

	private bool btStepStartFlag = false; //  yourName, friendName 설정 완료
	private bool btStepConnectFlag = false; // Your Device 연결(setListeningService) 완료
	private bool btStepConnectFriendFlag = false; // Friend Device 연결(connectDevice) 완료

	private int counter = 0;
	private int noReceivedMsgCount = 0;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("Starting BTPluginTestManager");
		AndroidJNI.AttachCurrentThread ();	
		_Init();

		counter = 0;
		noReceivedMsgCount = 0;
		Globals.btStatus = Globals.BT_STATE_NONE;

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
		// counter is never reset, so polls fall on frames 120, 240, 360 and so on.
		if( counter % 120 == 0 )
		{ 

			// Passes counter / 60, e.g. 2 at frame 120 and 4 at frame 240.
			getBTStatus( counter / 60 );
			if(Globals.btStatus == Globals.BT_STATE_CONNECTED) // 3단계 connected(BT Plugin 까지는)
			{
				// When connected, polls only count missed receives; messages are sent only by the
				// rock, paper and scissor buttons.
				noReceivedMsgCount += 1;
				if( noReceivedMsgCount > 100 ) // 일단 한참 수신이 없으면 그냥 넘어갑니다.
				{
				}
			}
			else
			{
				if( btStepStartFlag && !btStepConnectFlag )
				{
					//host_name, friend_name을 파라미터로 setListeningService 시작
					connectBTDevice();
					btStepConnectFlag = true;
					btStatusText.text = "connecting BT Device (auto)";
				}
				// This can run in the same poll in which connectBTDevice was just called above.
				if( btStepConnectFlag && !btStepConnectFriendFlag )
				{
					//devices에 friend Name이 들어있는 Address 가져와서 connectDevice 
					string friendDeviceAddress = getFriendDeviceAddress();
					if( friendDeviceAddress.Length != 0 )
					{
						stopDiscovery();
						makeNotDiscoverable();
						connectFriendBTDevice();
						btStatusText.text = "BT connecting FRIEND device (auto) " + friendDeviceAddress;
						btStepConnectFriendFlag = true;
					}
					else
					{
						doDiscovery();
						btStatusText.text = "discovering FRIEND device (auto)";
					}
				}
			}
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
	/// Maps the four known state constants to names. Any other value leaves the name empty, so the
	/// text becomes just " (n)".
	/// </summary>
	public void getBTStatus(int count)
	{
		int result = _AndroidpluginObj.Call<int>("getBTStatus");
		Globals.btStatus = result;
		string cStatus = string.Empty;
		switch( result )
		{
		case Globals.BT_STATE_NONE:
			cStatus = "STATE_NONE";
			break;
		case Globals.BT_STATE_LISTEN:
			cStatus = "STATE_LISTEN";
			break;
		case Globals.BT_STATE_CONNECTING:
			cStatus = "STATE_CONNECTING";
			break;
		case Globals.BT_STATE_CONNECTED:
			cStatus = "STATE_CONNECTED";
			break;
		default:
			break;
		}
		
		btStatusText.text = cStatus + " (" + count + ")";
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
	
	public void makeNotDiscoverable()
	{ 
		_AndroidpluginObj.Call<int>("makeNotDiscoverable");
	}

	/// <summary>
	/// Reads the fields at call time, so names edited after the first press are the ones sent.
	/// </summary>
	public void connectBTDevice()
	{
		string host = yourNameInputField.text;
		string friend = friendNameInputField.text;
		_AndroidpluginObj.Call<int>("connectBTDevice", host, friend);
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
	/// Same three-stage button as in BTPluginManager, but identical names are accepted. The last
	/// stage also retries the friend connect without checking whether the link is already up.
	/// </summary>
	public void multiConnectButton()
	{
		if( !btStepStartFlag )
		{
			string my = yourNameInputField.text;
			string friend = friendNameInputField.text;
			if (my.Length == 0 || friend.Length == 0) 
			{
				btStatusText.text = "Input You & Friend Name correctly";
			} 
			else
			{
				if( Globals.btStatus == Globals.BT_STATE_CONNECTED )
				{
					//패스
				}
				else
				{
					startBT();
					btStepStartFlag = true;
					btStatusText.text = "starting BT";
				}
			}
		}
		else if( !btStepConnectFriendFlag )
		{
			doDiscovery();
			btStatusText.text = "discovering FRIEND device (manual)";
		}
		else
		{
			string friendDeviceAddress = getFriendDeviceAddress();
			if( friendDeviceAddress.Length != 0 )
			{
				stopDiscovery();
				makeNotDiscoverable();
				connectFriendBTDevice();
				btStatusText.text = "BT connecting FRIEND device (manual) " + friendDeviceAddress;
			}
		}
	}

	public void checkReceivedMessage()
	{
		string readMsg = readMessage ();
		// A null or empty read counts as a missed receive.
		if( readMsg != null && readMsg.Length != 0 )
		{
			//받은 메시지 표시하기
			noReceivedMsgCount = 0; // 수신 값이 있으면 초기화
			
			friendMessageText.text = "RECV : " + readMsg;
		}
		else
		{
			noReceivedMsgCount += 1;
		}
	}

	/// <summary>
	/// Replaces the shown text and resets the miss counter; the message is not parsed.
	/// </summary>
	public void receiveMessageFromJava(string receivedMsg) 
	{
		friendMessageText.text = "RECV : " + receivedMsg;
		noReceivedMsgCount = 0;
	}

	string readMessage()
	{
		return _AndroidpluginObj.Call<string>("readMessageFromUnity");
	}

	/// <summary>
	/// The three fixed strings use the "A&lt;count&gt;.&lt;value&gt;" attack format.
	/// BTPluginManager.receiveMessageFromJava accepts such a message only when its count is one
	/// more than the count received so far.
	/// </summary>
	public void rockFunction()
	{
		string sendMsg = "A1.101";
		_AndroidpluginObj.Call<int>("sendMessageFromUnity", sendMsg);
		yourMessageText.text = "SEND : " + sendMsg;
	}
	public void paperFunction()
	{
		string sendMsg = "A2.102";
		_AndroidpluginObj.Call<int>("sendMessageFromUnity", sendMsg);
		yourMessageText.text = "SEND : " + sendMsg;
	}
	public void scissorFunction()
	{
		string sendMsg = "A3.103";
		_AndroidpluginObj.Call<int>("sendMessageFromUnity", sendMsg);
		yourMessageText.text = "SEND : " + sendMsg;
	}

	public void exitFunction()
	{
		Application.Quit ();
	}
	
	/// <summary>
	/// Appends each line without a prefix, so the text keeps growing for the whole session.
	/// </summary>
	public void javaDebugMessage(string dbgmsg)
	{
		javaDebugText.text = javaDebugText.text + "\n" + dbgmsg;
	}

	#region DLL_INIT
	/// <summary>
	/// Returns 0 when the current activity was obtained and -1 when it is null; Start does not
	/// check the result.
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
} // public class BTPluginTestManager : MonoBehaviour
