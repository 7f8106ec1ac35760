/*
 * Draws a small GUITexture preview of a room whenever Pagination changes page. Page n shows room
 * n+1, taken from the getRoomString event, from BuiltRooms, or requested through getRoomPreview
 * when the shown button carries an ExternalRoomID. Those requests are answered through
 * ShareConnector.notifyOfResult, and waitingForSharedID holds the latest requested id so only its
 * reply is drawn. Each character of the room string becomes one texture block at its grid cell,
 * using a texture map loaded once from Resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewCreator : MonoBehaviour {
	/// <summary>
	/// Returns the layout string for a 1-based room number.
	/// </summary>
	public delegate string getRoomStringHandler (int room);
	public static event getRoomStringHandler getRoomString;
	
	public delegate void downloadRoomPreviewHandler (int room);
	/// <summary>
	/// showRoomPreviewFromExternal draws a reply only if its id matches the one stored when this
	/// was raised.
	/// </summary>
	public static event downloadRoomPreviewHandler getRoomPreview;
	
	private Dictionary<char, Texture> components;
	
	public GUITexture blockPrefab;
	/// <summary>
	/// One slot per room-string character; slots whose character has no texture stay null, so the
	/// clean-up loop skips them.
	/// </summary>
	private GUITexture[] levelObjects;
	
	private int waitingForSharedID = -1;
	
	void OnEnable () {
		Pagination.pageChanged += showRoomPreview;
		ShareConnector.notifyOfResult += showRoomPreviewFromExternal;
	}
	
	void OnDisable () {
		Pagination.pageChanged -= showRoomPreview;
		ShareConnector.notifyOfResult -= showRoomPreviewFromExternal;
	}
	
	private Dictionary<char, Texture> getComponentMap () {
		// Built on first use; Dictionary.Add throws on a repeated key, so each character may
		// appear once, while several characters may share a texture.
		if (components == null) {
			components = new Dictionary<char, Texture>();
			addComponent("Blocks/mud_block" ,'#');
			addComponent("Blocks/mud_block" ,'W');
			addComponent("Blocks/mud_block" ,'J');
			addComponent("Blocks/boulder" ,'B');
			addComponent("Blocks/boulder" ,'E');
			addComponent("Blocks/boulder" ,'Y');
			addComponent("Blocks/diamond" ,'V');
			addComponent("Blocks/unbreakable_block" ,'O');
			addComponent("Blocks/magic_gem" ,'F');
			addComponent("Blocks/box" ,'X');
			addComponent("Blocks/box" ,'Q');
			addComponent("Blocks/box" ,'G');
			addComponent("Blocks/box" ,'%');
			addComponent("Blocks/box" ,'$');
			addComponent("Blocks/extra_life" ,'H');
			addComponent("Blocks/time_add" ,'T');
			addComponent("Blocks/key" ,'K');
			addComponent("Blocks/door_exit" ,'!');
			addComponent("Blocks/door" ,'?');
			addComponent("Blocks/upward_spike" ,'U');
			addComponent("Blocks/downward_spike" ,'D');
			addComponent("Blocks/right_spike" ,'R');
			addComponent("Blocks/left_spike" ,'L');
			addComponent("Blocks/block_with_spike_move_up" ,'A');
			addComponent("Blocks/block_with_spike_move_down" ,'S');
			addComponent("Blocks/block_with_spike_move_right" ,'Z');
			addComponent("Blocks/block_with_spike_move_left" ,'C');
			addComponent("Blocks/disappearing_block_reverse" ,'9');
			addComponent("Blocks/disappearing_block" ,'0');
			addComponent("Blocks/block_with_spike_toggle_down_reverse" ,'1');
			addComponent("Blocks/block_with_spike_toggle_up_reverse" ,'2');
			addComponent("Blocks/block_with_spike_toggle_left_reverse" ,'3');
			addComponent("Blocks/block_with_spike_toggle_right_reverse" ,'4');
			addComponent("Blocks/block_with_spike_toggle_down" ,'5');
			addComponent("Blocks/block_with_spike_toggle_up" ,'6');
			addComponent("Blocks/block_with_spike_toggle_left" ,'7');
			addComponent("Blocks/block_with_spike_toggle_right" ,'8');
			addComponent("Blocks/spike_switch" ,'M');
			addComponent("Blocks/gear" ,'@');
			addComponent("Blocks/chest" ,'^');
			addComponent("Blocks/chest" ,'&');
			addComponent("Blocks/chest" ,'_');
			addComponent("Blocks/chest" ,'(');
			addComponent("Blocks/chest" ,')');
			addComponent("Blocks/through_block" ,'.');
			addComponent("Blocks/invulnerable_block" ,',');
			addComponent("Blocks/speed_block" ,'>');
			addComponent("Blocks/slow_block" ,'<');
			addComponent("Blocks/star" ,'*');
			addComponent("Blocks/display_background" ,'-');
		}
		return components;
	}
	
	private void addComponent (string resourceName, char index) {
		Texture texture = Resources.Load<Texture>(resourceName);
		components.Add(index, texture);
	}

	private void showRoomPreviewFromExternal (string type, string result) {
		if (type == "room_preview" && result != "false") {
			// Splits on newline; a usable reply is exactly an id line followed by a room line.
			string[] split = result.Split("\n"[0]);
			int sharedID = -2;
			if (split.Length == 2) {
				int.TryParse(split[0], out sharedID);
				// Replies for any room other than the latest request are ignored, and only the
				// first 294 characters of the room line are used.
				if (sharedID == waitingForSharedID && split[1].Length >= 294) {
					string roomString = split[1].Substring(0, 294);
					fillRoomPreview(roomString);
				}
			}
		}
	}

	
	private void showRoomPreview(int pageNum, GameObject buttonShown) {
		if (levelObjects != null) {
			for (int i=0; i<levelObjects.Length; i++) {
				if (levelObjects[i] != null) {
					Destroy(levelObjects[i].gameObject);
				}
			}
		}
		
		// Stays empty on the request paths, so nothing is drawn until the reply comes in.
		string roomString = string.Empty;
		if (Globals.levelType == "regular") {
			if (getRoomString != null) {
				// Page numbers start at 0 and room numbers at 1, so page 0 shows room 1.
				roomString = getRoomString(pageNum + 1);
			}
		} else if (Globals.levelType == "built") {
			if (BuiltRooms.getNumberOfBuiltRooms(false) >= pageNum + 1) {
				roomString = BuiltRooms.getRoomString(pageNum + 1, false);
			}
		} else if (Globals.levelType == "shared") {
			ExternalRoomID externalRoomId = buttonShown.GetComponent<ExternalRoomID>();
			if (externalRoomId != null) {
				if (getRoomPreview != null) {
					waitingForSharedID = externalRoomId.externalRoomID;
					getRoomPreview(externalRoomId.externalRoomID);
				}
			} else if (BuiltRooms.getNumberOfBuiltRooms(true) >= pageNum + 1) {
				roomString = BuiltRooms.getRoomString(pageNum + 1, true);
			}
		} else {
			if (getRoomPreview != null) {
				ExternalRoomID externalRoomId = buttonShown.GetComponent<ExternalRoomID>();
				if (externalRoomId != null) {
					waitingForSharedID = externalRoomId.externalRoomID;
					getRoomPreview(externalRoomId.externalRoomID);
				}
			}
		}
		
		if (roomString != string.Empty) {
			fillRoomPreview(roomString);
		}
	}
		
	public void fillRoomPreview(string roomString) {
		// A string of any other length has its first 21 characters dropped and the next 294 kept,
		// so it needs at least 315 characters or Substring throws.
		if (roomString.Length != 294) {
			roomString = roomString.Substring(21, 294);
		}
		
		levelObjects = new GUITexture[roomString.Length];
		// For example, a screen twice the target width doubles every inset's position and size.
		float resizeFactor = Globals.getCurrentResolutionWidth()/Globals.targetWidth;
		Dictionary<char, Texture> idMap = getComponentMap();
		Texture texture = null;
		int x = 0;
		int y = 0;
		for (int i=0; i<roomString.Length; i++) {
			// Row-major: index i sits in column i % xGrids and row i / xGrids.
			x = i % Globals.xGrids;
			y = i / Globals.xGrids;
			char c = roomString[i];
			if (idMap.TryGetValue(c, out texture)) {		
				GUITexture gui = GameObject.Instantiate(blockPrefab,
					guiPositionForGrid(x,y),
					this.transform.rotation) as GUITexture;
				gui.texture = texture;
				
				if (gui != null) {
					Rect rect = gui.pixelInset;
					rect.x *= resizeFactor;
					rect.y *= resizeFactor;
					rect.width *= resizeFactor;
					rect.height *= resizeFactor;
					gui.pixelInset = rect;
				}
				
				levelObjects[i] = gui;
			}
		}
	}
	
	/// <summary>
	/// Returns viewport coordinates: column 0 sits at 0.5 - 10.5*0.02 = 0.29 and each column adds
	/// 0.02; row 0 sits at about 0.70 and each row moves 0.0285 down, reaching 0.5 at row 7.
	/// </summary>
	private Vector3 guiPositionForGrid (int x, int y) {
		float xGridWidth = 0.0200f;
		float yGridHeight = 0.0285f;
		float xPos = 0.5f - 10.5f*xGridWidth + xGridWidth * x;
		float yPos = 0.5f + 7f*yGridHeight - yGridHeight*y;
		
		return new Vector3(xPos, yPos, 10);
	}
}
