// Stand-in for the music server that the game streams its tracks from: serves the placeholder
// tracks in its folder by the last segment of the request path, also to a proxy-form request.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

public static class TracksServer {
	// Bound to 127.0.0.1; port 0 takes a free one.
	public static WebApplication Start (string port) {
		WebApplication app = WebApplication.Create ();
		app.MapGet ("/{**path}", (string path) => {
			string file = Path.Combine (AppContext.BaseDirectory, "tracks", Path.GetFileName (path ?? ""));
			return File.Exists (file) ? Results.File (file, "audio/ogg") : Results.NotFound ();
		});
		app.Urls.Add ("http://127.0.0.1:" + port);
		app.Start ();
		return app;
	}

	static void Main (string[] args) {
		Start (args.Length > 0 ? args[0] : "8080").WaitForShutdown ();
	}
}
