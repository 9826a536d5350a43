// Stand-in for the phone's Bluetooth, behind the Unity activity that the game's scripts call: it
// carries lines between two instances of the program on this machine over loopback TCP. A device is
// discoverable while a file named after it, holding its port, lies in one folder shared on the machine.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class BluetoothActivity
	{
		private const int STATE_NONE = 0, STATE_LISTEN = 1, STATE_CONNECTING = 2, STATE_CONNECTED = 3;

		/// <summary>The folder that plays the air: the discoverable devices' files.</summary>
		public static readonly string air = Path.Combine(Path.GetTempPath(), "bluetooth-air");

		/// <summary>The activity of the program now running.</summary>
		internal static BluetoothActivity current = new BluetoothActivity();

		private readonly object sync = new object();
		private volatile int status = STATE_NONE;
		private string myName = "";
		private string friendName = "";
		private string friendAddress = "";
		private string lastMessage = "";
		private TcpListener listener;
		private TcpClient connection;
		private StreamWriter writer;

		static BluetoothActivity()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => current.Close();
		}

		/// <summary>Ends the program's activity and starts a new one.</summary>
		internal static void Restart()
		{
			current.Close();
			current = new BluetoothActivity();
		}

		public int startBT()
		{
			Directory.CreateDirectory(air);
			return 0;
		}

		/// <summary>Takes this device's name and the friend's, listens, and becomes discoverable.</summary>
		public int connectBTDevice(string myName, string friendName)
		{
			this.myName = myName;
			this.friendName = friendName;
			if (listener == null)
			{
				listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				new Thread(Accept) { IsBackground = true }.Start();
			}
			if (status == STATE_NONE)
			{
				status = STATE_LISTEN;
			}
			return makeDiscoverable();
		}

		public int makeDiscoverable()
		{
			if (listener == null)
			{
				return -1;
			}
			File.WriteAllText(DeviceFile(myName), Port().ToString());
			return 0;
		}

		public int makeNotDiscoverable()
		{
			if (listener != null && File.Exists(DeviceFile(myName)) && File.ReadAllText(DeviceFile(myName)) == Port().ToString())
			{
				File.Delete(DeviceFile(myName));
			}
			return 0;
		}

		/// <summary>Looks for the friend's name in the air and keeps its address.</summary>
		public int doDiscovery()
		{
			string file = DeviceFile(friendName);
			if (File.Exists(file) && int.TryParse(File.ReadAllText(file), out int port) && port != Port())
			{
				friendAddress = "127.0.0.1:" + port;
			}
			return 0;
		}

		public int stopDiscovery()
		{
			return 0;
		}

		public string getFriendDeviceAddress()
		{
			return friendAddress;
		}

		public int connectFriendDevice()
		{
			if (friendAddress.Length == 0 || status == STATE_CONNECTED)
			{
				return -1;
			}
			status = STATE_CONNECTING;
			TcpClient client = new TcpClient(AddressFamily.InterNetwork);
			try
			{
				client.Connect(IPEndPoint.Parse(friendAddress));
			}
			catch (SocketException e)
			{
				client.Dispose();
				status = STATE_LISTEN;
				Tell("connecting " + friendAddress + " failed: " + e.SocketErrorCode);
				return -1;
			}
			return Connected(client) ? 0 : -1;
		}

		public int sendMessageFromUnity(string text)
		{
			lock (sync)
			{
				try
				{
					writer?.WriteLine(text);
					return writer == null ? -1 : 0;
				}
				catch (IOException)
				{
					return -1;
				}
			}
		}

		/// <summary>The last line that arrived, once; then "".</summary>
		public string readMessageFromUnity()
		{
			return Interlocked.Exchange(ref lastMessage, "");
		}

		public int getBTStatus()
		{
			return status;
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					if (!Connected(client))
					{
						client.Dispose();
					}
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				// The listener was closed.
			}
		}

		/// <summary>Takes the connection unless one is open already; its lines go to Unity.</summary>
		private bool Connected(TcpClient client)
		{
			lock (sync)
			{
				if (connection != null)
				{
					return false;
				}
				connection = client;
				writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
				status = STATE_CONNECTED;
			}
			Tell("connected to " + client.Client.RemoteEndPoint);
			new Thread(() => Read(client)) { IsBackground = true }.Start();
			return true;
		}

		private void Read(TcpClient client)
		{
			try
			{
				StreamReader reader = new StreamReader(client.GetStream());
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					lastMessage = line;
					Scene.SendMessage("BTPlugin", "receiveMessageFromJava", line);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
				// The connection was lost.
			}
			lock (sync)
			{
				if (connection != client)
				{
					return;
				}
				client.Dispose();
				connection = null;
				writer = null;
				status = listener != null ? STATE_LISTEN : STATE_NONE;
			}
			Tell("connection lost");
		}

		private void Tell(string text)
		{
			Scene.SendMessage("BTPlugin", "javaDebugMessage", text);
		}

		private void Close()
		{
			makeNotDiscoverable();
			lock (sync)
			{
				listener?.Stop();
				listener = null;
				connection?.Dispose();
				connection = null;
				writer = null;
				status = STATE_NONE;
			}
		}

		private int Port()
		{
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		private static string DeviceFile(string name)
		{
			return Path.Combine(air, Uri.EscapeDataString(name));
		}
	}
}
