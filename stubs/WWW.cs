// Stand-in for the Unity engine: WWW, a real HTTP GET through HttpClient, so the machine's proxy setting applies.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : System.IDisposable
	{
		readonly Task<string> request;

		public WWW (string url)
		{
			request = get (url);
		}

		static async Task<string> get (string url)
		{
			using HttpClient client = new HttpClient ();
			using HttpResponseMessage response = await client.GetAsync (url);
			response.EnsureSuccessStatusCode ();
			return await response.Content.ReadAsStringAsync ();
		}

		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : string.Empty;
		public string error => request.Exception?.GetBaseException ().Message;
		public void Dispose () { }
	}
}
