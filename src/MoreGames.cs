/*
 * Opens the store's developer page for the configured account name.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

	
	[Header("ACCOUNT NAME")]
	public string account;

	void Awake(){
		// Spaces become plus signs for the URL query.
		account=account.Replace(" ","+");
	}

	public void MoreGames_Show(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id="+account);
	}
}
