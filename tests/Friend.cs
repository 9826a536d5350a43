using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The friend's phone: the other end of the Bluetooth stand-in's loopback link.</summary>
public sealed class Friend : IDisposable
{
	private readonly List<string> received = new List<string>();
	private TcpListener listener;
	private TcpClient client;
	private StreamWriter writer;
	private string device;

	/// <summary>Shows a device of that name in the air, for the game to find and connect to.</summary>
	public static Friend Discoverable(string name)
	{
		Friend friend = new Friend { listener = new TcpListener(IPAddress.Loopback, 0), device = Path.Combine(BluetoothActivity.air, name) };
		friend.listener.Start();
		Directory.CreateDirectory(BluetoothActivity.air);
		File.WriteAllText(friend.device, ((IPEndPoint)friend.listener.LocalEndpoint).Port.ToString());
		new Thread(() => friend.Open(friend.listener.AcceptTcpClient())) { IsBackground = true }.Start();
		return friend;
	}

	/// <summary>Connects to the device of that name that the game shows in the air.</summary>
	public static Friend ConnectTo(string name)
	{
		Friend friend = new Friend();
		friend.Open(new TcpClient("127.0.0.1", int.Parse(File.ReadAllText(Path.Combine(BluetoothActivity.air, name)))));
		return friend;
	}

	private void Open(TcpClient connection)
	{
		client = connection;
		writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
		StreamReader reader = new StreamReader(client.GetStream());
		new Thread(() =>
		{
			try
			{
				for (string line; (line = reader.ReadLine()) != null;) lock (received) received.Add(line);
			}
			catch (IOException) { }
		}) { IsBackground = true }.Start();
	}

	public bool Got(string line)
	{
		lock (received) return received.Contains(line);
	}

	public void Send(string line)
	{
		writer.WriteLine(line);
	}

	/// <summary>Runs frames until the condition holds, five seconds at most.</summary>
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 5000 && !condition(); i++)
		{
			Scene.RunFrame();
			Thread.Sleep(1);
		}
		Assert.True(condition());
	}

	public void Dispose()
	{
		client?.Dispose();
		listener?.Stop();
		if (device != null) File.Delete(device);
	}
}
