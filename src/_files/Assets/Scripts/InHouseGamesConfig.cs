using UnityEngine;

public class InHouseGamesConfig : MonoBehaviour
{
	public static string gameKey = "winkel_ball";

	public static string getBaseURL()
	{
		return "http://studio.example";
	}
}
