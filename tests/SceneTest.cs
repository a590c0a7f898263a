using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene from scratch, with its own data folder and printed output.</summary>
public abstract class SceneTest
{
	protected Scene scene;
	protected StringWriter output;
	protected string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest()
	{
		Reset();
	}

	/// <summary>Starts over with an empty scene, as a new run of the game, keeping the data folder.</summary>
	protected void Reset()
	{
		Engine.Reset(typeof(Menu2D).Assembly);
		output = new StringWriter();
		System.Console.SetOut(output);
		Application.persistentDataPath = dataPath;
	}

	/// <summary>Builds the scene and runs its first frame, the ad config coming from server.</summary>
	protected void Start(string server = null)
	{
		BrGlobals.AD_SERVER = server ?? "http://127.0.0.1:" + FreePort();
		scene = new Scene();
		Engine.Frame();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			scene.Command(command);
	}

	protected int Printed(string text)
	{
		return output.ToString().Split('\n').Count(l => l.Contains(text));
	}

	/// <summary>The T of the object at path below root, such as "Keys/a/Text".</summary>
	protected static T Find<T>(Component root, string path)
	{
		Transform t = root.transform;
		foreach (string name in path.Split('/'))
			t = t.Cast<Transform>().First(c => c.name == name);
		return t.GetComponent<T>();
	}

	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// <summary>Answers one request on a loopback port with json; returns the server's address.</summary>
	protected static string Serve(string json)
	{
		string address = "http://127.0.0.1:" + FreePort();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(address + "/");
		listener.Start();
		listener.GetContextAsync().ContinueWith(t =>
		{
			using (HttpListenerResponse response = t.Result.Response)
				response.OutputStream.Write(Encoding.UTF8.GetBytes(json));
			listener.Stop();
		});
		return address;
	}
}
