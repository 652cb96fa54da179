/*
 * Stand-in for the engine's web request: a real HTTP GET that a coroutine can wait on.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking {

	public class DownloadHandler {
		internal Task<string> task;

		public string text { get { return task != null && task.IsCompletedSuccessfully ? task.Result : null; } }
	}

	public class UnityWebRequest {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };
		string url;
		public DownloadHandler downloadHandler = new DownloadHandler ();

		public static UnityWebRequest Get (string uri) {
			UnityWebRequest www = new UnityWebRequest ();
			www.url = uri;
			return www;
		}

		public AsyncOperation Send () {
			downloadHandler.task = client.GetStringAsync (url);
			return new AsyncOperation (downloadHandler.task);
		}

		// Lets go of the download; the HTTP client is shared.
		public void Dispose () {
			downloadHandler = null;
		}

		public bool isError { get { return downloadHandler.task == null || downloadHandler.task.IsFaulted || downloadHandler.task.IsCanceled; } }
	}
}
