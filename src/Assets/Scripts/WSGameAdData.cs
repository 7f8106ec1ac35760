/*
 * Holds one game ad's title and its download, image and callback URLs. setup stores all four
 * values, each getter returns one of them, and every value is null until setup runs.
 */
using UnityEngine;

public class WSGameAdData : MonoBehaviour
{
	private string title;
	private string downloadURL;
	private string imageURL;
	private string callbackURL;

	public void setup(string title, string downloadURL, string imageURL, string callbackURL)
	{
		this.title = title;
		this.downloadURL = downloadURL;
		this.imageURL = imageURL;
		this.callbackURL = callbackURL;
	}

	public string getTitle()
	{
		return this.title;
	}

	public string getDownloadURL()
	{
		return this.downloadURL;
	}

	public string getImageURL()
	{
		return this.imageURL;
	}

	public string getCallbackURL()
	{
		return this.callbackURL;
	}
}
