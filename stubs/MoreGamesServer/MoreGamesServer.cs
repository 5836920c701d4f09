// Stand-in for the publisher's more-games server: not that server, a small HTTP server on
// 127.0.0.1 (a free port) that serves the list of games and their icons from a folder of its own:
// games.json for "/more_games/getmoregames" and icons/<game_id>.png for "/more_games/getimage"
// (game_id posted as a form field). By default the folder is MoreGamesServer/site beside this
// assembly. A missing file is answered 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class MoreGamesServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly string folder;

	/// <summary>The server's address, for the game's "MoreGamesUrl" setting.</summary>
	public string Url { get; }

	public MoreGamesServer(string folder = null)
	{
		this.folder = folder ?? Path.Combine(AppContext.BaseDirectory, "MoreGamesServer", "site");
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port;
		listener.Prefixes.Add(Url + "/");
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			Answer(context);
		}
	}

	void Answer(HttpListenerContext context)
	{
		string file = null;
		switch (context.Request.Url.AbsolutePath)
		{
			case "/more_games/getmoregames":
				file = "games.json";
				break;
			case "/more_games/getimage":
				string form = new StreamReader(context.Request.InputStream).ReadToEnd();
				if (int.TryParse(System.Web.HttpUtility.ParseQueryString(form)["game_id"], out int id))
					file = Path.Combine("icons", id + ".png");
				break;
		}
		string path = file == null ? null : Path.Combine(folder, file);
		HttpListenerResponse response = context.Response;
		if (path != null && File.Exists(path))
		{
			byte[] body = File.ReadAllBytes(path);
			response.ContentType = file.EndsWith(".png") ? "image/png" : "application/json";
			response.OutputStream.Write(body, 0, body.Length);
		}
		else response.StatusCode = 404;
		response.Close();
	}

	public void Dispose() { listener.Close(); }
}
