/*
 * Address of the results server that Network and CourCtrl both reach. The environment's
 * SPORTS_SERVER replaces it, e.g. with 127.0.0.1 for a stand-in on this machine.
 */
public class ServerConfig {
	public static string address = System.Environment.GetEnvironmentVariable ("SPORTS_SERVER") ?? "203.0.113.10";
}
