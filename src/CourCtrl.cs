/*
 * Polls the server for football result text about once a minute and hands each successful download
 * to footMundial.parseText.
 */
using UnityEngine;
using UnityEngine.Networking;

public class CourCtrl : MonoBehaviour {
	public FootMundial footMundial;
	private bool serverUpdating;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (!serverUpdating && footMundial != null) {
			// The flag stays set until the coroutine ends its 60-second wait, so only one request
			// runs at a time, and polling starts only once footMundial is assigned.
			serverUpdating = true;
			StartCoroutine (serverUpdate());
		}
	}

	public System.Collections.IEnumerator serverUpdate () {
		yield return new WaitForSeconds (0.1f);

		UnityWebRequest www = UnityWebRequest.Get ("http://" + ServerConfig.address + "/sports/result.txt");
		yield return www.Send ();

		if (www.isError) {
			Debug.Log ("Errou");
		}
		else {
			footMundial.parseText (www.downloadHandler.text);
		}
		www.Dispose ();

		yield return new WaitForSeconds (60f);

		serverUpdating = false;

	}
}
