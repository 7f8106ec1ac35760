/*
 * Fetches the ad list for this game and platform and wraps each ad in a GameObject holding a
 * WSGameAdData. These objects go to the inherited pagination. On a page change, the current ad's
 * links and title are copied onto the button and image, and its image is downloaded. Only the
 * newest image request is displayed, and the previous texture is destroyed.
 */
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class InHouseGames : PaginationSetup
{
	public GUITexture adImage;
	public GameObject downloadButton;
	public GUIText adTitle;
	private WWW adImageRequest;
	private Texture2D adTexture;

	private void OnEnable()
	{
		Pagination.pageChanged += new Pagination.pageChangeNotificationHandler(this.handleAdChange);
	}

	private void OnDisable()
	{
		Pagination.pageChanged -= new Pagination.pageChangeNotificationHandler(this.handleAdChange);
	}

	private void Start()
	{
		this.getAds();
	}

	public void getAds()
	{
		// Platforms other than Android and iOS request the web list.
		string platform = "web";
		if (Application.platform == RuntimePlatform.Android)
		{
			platform = "android";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			platform = "ios";
		}
		WWW www = new WWW(InHouseGamesConfig.getBaseURL() + "/api/game_ads?game_key=" + InHouseGamesConfig.gameKey + "&platform=" + platform);
		StartCoroutine(this.WaitForAds(www));
	}

	public IEnumerator WaitForAds(WWW www)
	{
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			JSONNode json = JSON.Parse(www.text);
			// The response is read as a JSON array, one object per ad.
			GameObject[] adObjects = new GameObject[json.Count];
			int maxID = 0;
			for (int i = 0; i < json.Count; i++)
			{
				GameObject adObject = new GameObject();
				WSGameAdData gameAdData = adObject.AddComponent<WSGameAdData>();
				gameAdData.setup(json[i]["name"], json[i]["game_url"], json[i]["image_url"], json[i]["callback_url"]);
				adObjects[i] = adObject;
				int tempID = 0;
				// IDs that fail to parse stay 0 and are ignored. The highest positive ID is
				// stored, and 0 is stored when none is found.
				int.TryParse(json[i]["id"], out tempID);
				if (tempID != 0 && tempID > maxID)
				{
					maxID = tempID;
				}
			}
			PersistentStorage.saveData("max_ad_viewed", maxID);
			this.setThisPaginationContent(adObjects);
			// A successful request ends here, so only a failed one reaches the log line.
			yield break;
		}
		Debug.Log(www.error);
	}

	private void handleAdChange(int page, GameObject currentElement)
	{
		WSGameAdData gameAdData = currentElement.GetComponent<WSGameAdData>();
		if (gameAdData != null)
		{
			ActionLoadGameURL downloadAction = this.downloadButton.GetComponent<ActionLoadGameURL>();
			downloadAction.url = gameAdData.getDownloadURL();
			downloadAction.callbackURL = gameAdData.getCallbackURL();
			ActionLoadGameURL imageAction = this.adImage.GetComponent<ActionLoadGameURL>();
			imageAction.url = gameAdData.getDownloadURL();
			imageAction.callbackURL = gameAdData.getCallbackURL();
			this.adTitle.text = gameAdData.getTitle();
			WWW request = new WWW(gameAdData.getImageURL());
			// Recording the newest request lets setAdImage drop downloads for pages the player has
			// already left.
			this.adImageRequest = request;
			StartCoroutine(this.setAdImage(request));
		}
	}

	public IEnumerator setAdImage(WWW request)
	{
		yield return request;
		if (request != this.adImageRequest)
		{
			yield break;
		}
		// 512 by 512 is only a starting size; LoadImageIntoTexture resizes the texture to the
		// downloaded image.
		Texture2D downloadedTexture = new Texture2D(512, 512, TextureFormat.ARGB32, false);
		request.LoadImageIntoTexture(downloadedTexture);
		if (this.adTexture != null)
		{
			// The previous ad's texture is destroyed, so switching pages does not pile up
			// textures.
			Object.Destroy(this.adTexture);
		}
		this.adTexture = downloadedTexture;
		this.adImage.texture = downloadedTexture;
	}
}
