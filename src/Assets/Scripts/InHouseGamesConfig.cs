/*
 * Holds the static game key and server address used to request ads.
 */
using UnityEngine;

public class InHouseGamesConfig : MonoBehaviour
{
	public static string gameKey = "winkel_ball";

	public static string baseURL = "http://studio.example";

	public static string getBaseURL()
	{
		return baseURL;
	}
}
