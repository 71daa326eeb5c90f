/*
 * Keeps one object alive across scenes that, on Android, downloads the text of a numbered page
 * chosen at random from an account-specific server folder and stores it in links.more_games_link1.
 * Start and every scene load rebuild the URL prefix from the Inspector enum, then call
 * fetch_new_url. fetch_new_url picks a page, cancels any pending request and starts a new download
 * coroutine. Only a response without error replaces the link, so a failed request keeps the
 * previous value.
 */
using  UnityEngine;
using  System.Collections;

public class remote_more_games_global : MonoBehaviour
{
	public enum account_is
	{
		aag,
		acg,
		ags,
		cbg,
		ffds,
		fsg,
		gbg,
		ms,
		tg,
		ufg
	}

	/// <summary>
	/// Set in the Inspector; each value maps to its own URL prefix in Start and OnLevelWasLoaded.
	/// </summary>
	public account_is account_name_is;
	string serverUrl = string.Empty;
	/// <summary>
	/// Prefix ending in an underscore; fetch_new_url appends the page number and ".html".
	/// </summary>
	string account_string = string.Empty;

	void Awake ()
	{
		// Lets the object outlive scene changes, so OnLevelWasLoaded runs for each new scene.
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		if (account_name_is == account_is.aag) {
			account_string = "http://ads.example/aag/aag_";
		}
		if (account_name_is == account_is.acg) {
			account_string = "http://ads.example/acg/acg_";
		}
		if (account_name_is == account_is.ags) {
			account_string = "http://ads.example/ags/ags_";
		}
		if (account_name_is == account_is.cbg) {
			account_string = "http://ads.example/cbg/cbg_";
		}
		if (account_name_is == account_is.ffds) {
			account_string = "http://ads.example/ffds/ffds_";
		}
		if (account_name_is == account_is.fsg) {
			account_string = "http://ads.example/fsg/fsg_";
		}
		if (account_name_is == account_is.gbg) {
			account_string = "http://ads.example/gbg/gbg_";
		}
		if (account_name_is == account_is.ms) {
			account_string = "http://ads.example/ms/ms_";
		}
		if (account_name_is == account_is.tg) {
			account_string = "http://ads.example/tg/tg_";
		}
		if (account_name_is == account_is.ufg) {
			account_string = "http://ads.example/ufg/ufg_";
		}
		fetch_new_url ();
	}

	/// <summary>
	/// Runs on each scene load and repeats Start's mapping, then fetches again, so every scene can
	/// get a different random page.
	/// </summary>
	void OnLevelWasLoaded (int level)
	{
		if (account_name_is == account_is.aag) {
			account_string = "http://ads.example/aag/aag_";
		}
		if (account_name_is == account_is.acg) {
			account_string = "http://ads.example/acg/acg_";
		}
		if (account_name_is == account_is.ags) {
			account_string = "http://ads.example/ags/ags_";
		}
		if (account_name_is == account_is.cbg) {
			account_string = "http://ads.example/cbg/cbg_";
		}
		if (account_name_is == account_is.ffds) {
			account_string = "http://ads.example/ffds/ffds_";
		}
		if (account_name_is == account_is.fsg) {
			account_string = "http://ads.example/fsg/fsg_";
		}
		if (account_name_is == account_is.gbg) {
			account_string = "http://ads.example/gbg/gbg_";
		}
		if (account_name_is == account_is.ms) {
			account_string = "http://ads.example/ms/ms_";
		}
		if (account_name_is == account_is.tg) {
			account_string = "http://ads.example/tg/tg_";
		}
		if (account_name_is == account_is.ufg) {
			account_string = "http://ads.example/ufg/ufg_";
		}
		fetch_new_url ();
	}

	void Update ()
	{
	}

	void MoreApps ()
	{
		WWW www = new WWW (serverUrl);
		// Started by name so StopCoroutine("WaitForRequest") in fetch_new_url and OnDestroy can
		// cancel it.
		StartCoroutine ("WaitForRequest", www);
	}

	IEnumerator WaitForRequest (WWW www)
	{
		yield return www;
		// The whole response body, unparsed, becomes the link; on error the old link stays.
		if (www.error == null) {
			links.more_games_link1 = www.text;
		}
		www.Dispose ();
	}

	void fetch_new_url ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			// With int bounds the maximum is excluded, so page_no is 1, 2 or 3; for example 2
			// gives the prefix plus "2.html".
			int page_no = Random.Range (1, 4);
			serverUrl = account_string + page_no.ToString () + ".html";
			// Stops an earlier request still waiting, so its late response cannot overwrite the
			// newer one.
			StopCoroutine ("WaitForRequest");
			MoreApps ();
		}
	}

	void OnDestroy ()
	{
		// Stops the waiting coroutine so it does not resume after this object is destroyed.
		StopCoroutine ("WaitForRequest");
	}
}
