/*
 * Stand-in for the results server, which can't be had. On TCP port 5556 it speaks Network's
 * protocol: a check request (type 2) answers the data version, a get request (type 3) answers the
 * results from the asked id on. On HTTP port 80 it serves /sports/result.txt. Both read their file
 * again for each request: results.txt and result.txt in the folder it was started on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ResultsServer {
	const uint SIGN = 0xffaaffccu;
	const ushort TYPEERROR = 1;
	const ushort TYPECHECK = 2;
	const ushort TYPEGET = 3;
	const int BUFFER_SIZE = 50000;

	string folder;
	TcpListener listener;
	HttpListener http;
	List<TcpClient> clients = new List<TcpClient> ();
	bool running = true;

	public static void Main (string[] args) {
		ResultsServer server = start (args.Length > 0 ? args [0] : ".");
		Console.WriteLine ("Serving " + Path.GetFullPath (server.folder) + " on 127.0.0.1: results on port 5556, /sports/result.txt on port 80. Enter ends it.");
		Console.ReadLine ();
		server.stop ();
	}

	public static ResultsServer start (string folder) {
		ResultsServer server = new ResultsServer ();
		server.folder = folder;
		server.listener = new TcpListener (IPAddress.Loopback, 5556);
		server.listener.Start ();
		server.http = new HttpListener ();
		server.http.Prefixes.Add ("http://127.0.0.1:80/");
		server.http.Start ();
		new Thread (server.acceptLoop) { IsBackground = true }.Start ();
		new Thread (server.httpLoop) { IsBackground = true }.Start ();
		return server;
	}

	public void stop () {
		running = false;
		listener.Stop ();
		http.Close ();
		lock (clients) {
			clients.ForEach (c => c.Close ());
		}
	}

	// One line a result: id;day;hh:mm;realized;country1;country2;country3;arena;name1;name2;name3;transmition
	// Countries and arena are the app's ids, -1 for none; a line starting with # is a comment.
	SortedDictionary<int, string[]> readResults () {
		SortedDictionary<int, string[]> results = new SortedDictionary<int, string[]> ();
		foreach (string line in File.ReadAllLines (Path.Combine (folder, "results.txt"))) {
			if (line.Trim ().Length == 0 || line.StartsWith ("#")) {
				continue;
			}
			string[] f = line.Split (';');
			results [int.Parse (f [0])] = f;
		}
		return results;
	}

	// Changes whenever the file's bytes do.
	uint dataVersion () {
		uint hash = 2166136261;
		foreach (byte b in File.ReadAllBytes (Path.Combine (folder, "results.txt"))) {
			hash = (hash ^ b) * 16777619;
		}
		return hash == 0 ? 1 : hash;
	}

	void acceptLoop () {
		while (running) {
			try {
				TcpClient client = listener.AcceptTcpClient ();
				lock (clients) {
					clients.Add (client);
				}
				new Thread (() => serve (client)) { IsBackground = true }.Start ();
			} catch (Exception) {
			}
		}
	}

	// A request that can't be answered, such as one for a missing or broken file, ends the connection.
	void serve (TcpClient client) {
		using (client) try {
			NetworkStream stream = client.GetStream ();
			byte[] head = new byte[8];
			while (running && readFully (stream, head, 8)) {
				byte[] body = new byte[BitConverter.ToUInt16 (head, 6)];
				if (!readFully (stream, body, body.Length)) {
					return;
				}
				ushort type = BitConverter.ToUInt16 (head, 4);
				List<byte> reply = new List<byte> ();
				if (BitConverter.ToUInt32 (head, 0) != SIGN) {
					type = TYPEERROR;
				} else if (type == TYPECHECK) {
					reply.AddRange (BitConverter.GetBytes (dataVersion ()));
				} else if (type == TYPEGET && body.Length >= 2) {
					reply = results (BitConverter.ToUInt16 (body, 0));
				} else {
					type = TYPEERROR;
				}
				List<byte> message = new List<byte> ();
				message.AddRange (BitConverter.GetBytes (SIGN));
				message.AddRange (BitConverter.GetBytes (type));
				message.AddRange (BitConverter.GetBytes ((ushort)reply.Count));
				message.AddRange (reply);
				stream.Write (message.ToArray (), 0, message.Count);
			}
		} catch (Exception e) {
			Console.Error.WriteLine ("Results server: " + e.Message);
		}
	}

	static bool readFully (NetworkStream stream, byte[] buffer, int size) {
		int pos = 0;
		try {
			while (pos < size) {
				int n = stream.Read (buffer, pos, size - pos);
				if (n <= 0) {
					return false;
				}
				pos += n;
			}
		} catch (Exception) {
			return false;
		}
		return true;
	}

	// The run of consecutive ids from the first one at or after firstId, as many as the client's
	// buffer takes; the count has 0x8000 set when nothing follows.
	List<byte> results (ushort firstId) {
		SortedDictionary<int, string[]> all = readResults ();
		int first = all.Keys.Where (k => k >= firstId).DefaultIfEmpty (firstId).First ();
		List<byte> records = new List<byte> ();
		int count = 0;
		while (count < 1000 && all.ContainsKey (first + count)) {
			byte[] record = encode (all [first + count]);
			if (8 + 4 + records.Count + record.Length > BUFFER_SIZE) {
				break;
			}
			records.AddRange (record);
			count++;
		}
		bool last = !all.Keys.Any (k => k >= first + count);
		List<byte> reply = new List<byte> ();
		reply.AddRange (BitConverter.GetBytes ((ushort)first));
		reply.AddRange (BitConverter.GetBytes ((ushort)(count | (last ? 0x8000 : 0))));
		reply.AddRange (records);
		return reply;
	}

	static byte[] encode (string[] f) {
		List<byte> r = new List<byte> ();
		string[] hm = f [2].Split (':');
		r.AddRange (BitConverter.GetBytes ((ushort)(int.Parse (hm [0]) * 60 + int.Parse (hm [1]))));
		r.Add (byte.Parse (f [1]));
		r.Add (byte.Parse (f [3]));
		for (int i = 4; i <= 7; i++) {
			r.Add ((byte)int.Parse (f [i]));
		}
		for (int i = 8; i <= 11; i++) {
			byte[] text = Encoding.UTF8.GetBytes (f [i]);
			r.Add ((byte)Math.Min (text.Length, 255));
			r.AddRange (text.Take (255));
		}
		return r.ToArray ();
	}

	void httpLoop () {
		while (running) {
			try {
				HttpListenerContext ctx = http.GetContext ();
				string file = Path.Combine (folder, "result.txt");
				if (ctx.Request.Url.AbsolutePath == "/sports/result.txt" && File.Exists (file)) {
					byte[] text = File.ReadAllBytes (file);
					ctx.Response.ContentType = "text/plain";
					ctx.Response.OutputStream.Write (text, 0, text.Length);
				} else {
					ctx.Response.StatusCode = 404;
				}
				ctx.Response.Close ();
			} catch (Exception) {
			}
		}
	}
}
