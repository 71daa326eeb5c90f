/*
 * Checks the rate-us and more-games links for each store and device, and the more-games lookup on
 * Android. more_games_server listens on a loopback port and installs itself as
 * HttpClient.DefaultProxy, so requests sent through the default proxy reach it. It records each
 * requested URL and answers with a link built from the URL's last path segment. Tests start the
 * menu with play.start, drive it with play.run, and compare the links and the recorded requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class links_tests
{
	const string developer_page = "https://play.google.com/store/apps/developer?id=Example+Studio";

	// Answers, as the more-games server would, each page asked for through the machine's proxy setting.
	sealed class more_games_server : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which is read back when the proxy is set.
		/// </summary>
		readonly TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		public readonly List<string> asked = new List<string> ();
		public string status = "200 OK";

		public more_games_server ()
		{
			listener.Start ();
			// Through a proxy the request line carries the absolute URL, which serve stores. The
			// setting is process-wide and Dispose leaves it pointing at the stopped port, so later
			// requests fail to connect.
			HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			Task.Run (serve);
		}

		async Task serve ()
		{
			while (true) {
				using TcpClient client = await listener.AcceptTcpClientAsync ();
				using NetworkStream stream = client.GetStream ();
				StreamReader reader = new StreamReader (stream);
				string url = (await reader.ReadLineAsync ()).Split (' ') [1];
				while ((await reader.ReadLineAsync ()).Length > 0) { }
				lock (asked)
					asked.Add (url);
				string body = "https://games.example/" + url.Split ('/').Last ();
				await stream.WriteAsync (Encoding.ASCII.GetBytes ($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}"));
			}
		}

		public void Dispose () => listener.Stop ();
	}

	[Fact]
	public void amazon_links_go_to_the_amazon_store ()
	{
		play.start (links.game_for.amazon, RuntimePlatform.Android);
		Assert.Equal ("amzn://apps/android?p=com.example.shooter", links.rate_us_link);
		Assert.Equal ("amzn://apps/android?p=com.example.shooter&showAll=1", links.more_games_link);
	}

	[Fact]
	public void an_iphone_gets_the_app_store_links ()
	{
		play.start (links.game_for.android, RuntimePlatform.IPhonePlayer);
		Assert.Equal ("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", links.rate_us_link);
		Assert.Equal ("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", links.more_games_link1);
	}

	[Fact]
	public void on_android_more_games_1_is_what_the_server_answers_at_start_and_on_each_level_load ()
	{
		using more_games_server server = new more_games_server ();
		play.start (links.game_for.android, RuntimePlatform.Android);
		play.run ("wait 2", "main_menu open_more_games");
		// Exactly one request arrives in the first two seconds, for one of three pages.
		Assert.Matches (@"^http://ads\.example/aag/aag_[123]\.html$", server.asked.Single ());
		Assert.Contains ("open https://games.example/" + server.asked [0].Split ('/').Last (), Host.log);
		play.run ("main_menu level_btn_pressed", "wait 2");
		Assert.Equal (2, server.asked.Count);
	}

	[Fact]
	public void a_failed_request_leaves_the_link_and_off_android_nothing_is_asked ()
	{
		using (more_games_server server = new more_games_server { status = "404 Not Found" }) {
			play.start (links.game_for.android, RuntimePlatform.Android);
			play.run ("wait 2");
			Assert.Single (server.asked);
			Assert.Equal (developer_page, links.more_games_link1);
			play.start (links.game_for.android, RuntimePlatform.WindowsPlayer);
			play.run ("wait 0.5");
			Assert.Single (server.asked);
		}
		play.start (links.game_for.android, RuntimePlatform.Android);
		play.run ("wait 1");
		Assert.Equal (developer_page, links.more_games_link1);
	}
}
