/*
 * Sends a menu event and screen view to Google Analytics on start.
 */
using UnityEngine;

public class GASendHit : MonoBehaviour {

	void Start(){

		GoogleAnalytics.instance.LogEvent ("Меню игры", "Пользователь в меню");
		GoogleAnalytics.instance.LogScreen ("Пользователь вошёл в меню игры");
	}
}
