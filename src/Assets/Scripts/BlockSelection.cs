/*
 * Sits on each cell of the level builder grid; clicking, or dragging with the left button held,
 * paints the cell. Inner cells take the selected character, while rows 1 and 14 and the edge
 * columns cycle fixed option lists and rows 0 and 15 stay locked. Placement is refused when it
 * would exceed the key, entry, exit or star counts in BuilderGlobals. Those counts change as
 * blocks enter or leave a group. setBlock must run before any click, since it caches the renderer.
 */
using UnityEngine;

public class BlockSelection : MonoBehaviour {
	
	char currentBlock;
	int arrayPosition;
	SpriteRenderer spriteRenderer;
	int currentOptionSelection;
	/// <summary>
	/// Frames to wait after the popup starts closing before clicks count again.
	/// </summary>
	int countDown = 10;
	
	char[] topRowOptions = {'O', 'D', 'S', '1', '5'}; //First one always nothing.
	char[] bottomRowOptions = {'O', 'U', 'A', '2', '6'};
	char[] leftColumnOptions = {'O', 'R', 'Z', '4', '8'};
	char[] rightColumnOptions = {'O', 'L', 'C', '3', '7'};

	public delegate Sprite buildingBlockHandler(char block);
	public static event buildingBlockHandler getBlock;
	public delegate void buildingBlockSelectorHandler();
	public static event buildingBlockSelectorHandler notifyOfLimits;

	void Start() {
		// Starting at 0 makes the first Update set popupStatus to hidden and load the 10-frame
		// counter.
		countDown = 0;
	}

	void Update() {
		// Every cell runs this counter on the shared status: once is_closing is seen it counts 10
		// frames down, then the status becomes hidden.
		if (countDown <= 0) {
			BuilderGlobals.popupStatus = "hidden";
			countDown = 10;
		}
		if (BuilderGlobals.popupStatus == "is_closing" && countDown > 0) {
			countDown--;
		}
	}
	
	public void OnMouseDown() {
		fillBlock();
	}
		
	public void OnMouseEnter()
	{
		// Lets the player paint by dragging with the left button held.
		if (Input.GetMouseButton(0)) {
			fillBlock();
		}
	}
	
	private void fillBlock() {
		if (BuilderGlobals.popUpShowing) {
			return;
		}

		if (BuilderGlobals.popupStatus == "is_closing" && countDown > 0) {
			return;
		}
		int row = getRow();
		int col = getColumn();
		if (row == 0 || row == 15) { //Can't change the border rows
			return;
		}
		if (row == 1) { //Block after top border row
			if (col == 0 || col == 20) { //Can't change the corners
				return;
			}
		}
		if (row == 14) { //Block before bottom border row
			if (col == 0 || col == 20) { //Can't change the corners
				return;
			}
		}
		char newBlock = BuilderGlobals.currentlySelectedChar;
		if (row == 1) { //Now add top row options
			// Each cell keeps its own option index from 0, so the first click on a row 1 cell
			// gives D, then S, 1, 5 and back to O.
			currentOptionSelection = (currentOptionSelection+1)%topRowOptions.Length;
			newBlock = topRowOptions[currentOptionSelection];
		}
		else if (row == 14) { //Now add bottom row options
			currentOptionSelection = (currentOptionSelection+1)%topRowOptions.Length;
			newBlock = bottomRowOptions[currentOptionSelection];
		}
		else if (col == 0) { //Now add left column options
			currentOptionSelection = (currentOptionSelection+1)%topRowOptions.Length;
			newBlock = leftColumnOptions[currentOptionSelection];
		}
		else if (col == 20) { //Now add right column options
			currentOptionSelection = (currentOptionSelection+1)%topRowOptions.Length;
			newBlock = rightColumnOptions[currentOptionSelection];
		}
		else { //Set normal selection
			// Inner cells record their position as the current selection before the limit check.
			BuilderGlobals.currentlySelectedArrayPos = arrayPosition;
		}
		bool hasHitLimit = true;
		// The sprite changes only when placement is allowed.
		if (!this.hasHitLimit(newBlock)) {
			hasHitLimit = false;
			if (getBlock != null) {
				spriteRenderer.sprite = getBlock(newBlock);
			}
		}
		if (hasHitLimit) { //Placement refused: the block and the counts stay as they are
			return;
		}

		bool limitsChanged = false;
		// A count rises only when the block enters a group from outside it, so swapping K for J
		// leaves numberOfKeys alone. Counts are clamped to 1, or 5 for stars.
		if (newBlock == 'K' || newBlock == 'J' || newBlock == 'Y' || newBlock == 'G') {
			if (currentBlock != 'K' && currentBlock != 'J' && currentBlock != 'Y' && currentBlock != 'G') {
				BuilderGlobals.numberOfKeys++;
				if (BuilderGlobals.numberOfKeys > 1) {
					BuilderGlobals.numberOfKeys = 1;
				}
				limitsChanged = true;
			}
		}
		else if (newBlock == '?') {
			if (currentBlock != '?') {
				BuilderGlobals.numberOfEntries++;
				if (BuilderGlobals.numberOfEntries > 1) {
					BuilderGlobals.numberOfEntries = 1;
				}
				limitsChanged = true;
			}
		}
		else if (newBlock == '!') {
			if (currentBlock != '!') {
				BuilderGlobals.numberOfExits++;
				if (BuilderGlobals.numberOfExits > 1) {
					BuilderGlobals.numberOfExits = 1;
				}
				limitsChanged = true;
			}
	}
		else if (newBlock == '*' || newBlock == 'W' || newBlock == 'E' || newBlock == 'Q') {
			if (currentBlock != '*' && currentBlock != 'W' && currentBlock != 'E' && currentBlock != 'Q') {
				BuilderGlobals.numberOfStars++;
				if (BuilderGlobals.numberOfStars > 5) {
					BuilderGlobals.numberOfStars = 5;
				}
				limitsChanged = true;
			}
		}

		// The group being left is counted down, clamped at 0: replacing K with ? adds one entry
		// and removes one key.
		if (currentBlock == 'K' || currentBlock == 'J' || currentBlock == 'Y' || currentBlock == 'G') {
			if (newBlock != 'K' && newBlock != 'J' && newBlock != 'Y' && newBlock != 'G') {
				BuilderGlobals.numberOfKeys--;
				if (BuilderGlobals.numberOfKeys < 0) {
					BuilderGlobals.numberOfKeys = 0;
				}
				limitsChanged = true;
			}
		}
		else if (currentBlock == '?') {
			if (newBlock != '?') {
				BuilderGlobals.numberOfEntries--;
				if (BuilderGlobals.numberOfEntries < 0) {
					BuilderGlobals.numberOfEntries = 0;
				}
				limitsChanged = true;
			}
		}
		else if (currentBlock == '!') {
			if (newBlock != '!') {
				BuilderGlobals.numberOfExits--;
				if (BuilderGlobals.numberOfExits < 0) {
					BuilderGlobals.numberOfExits = 0;
				}
				limitsChanged = true;
			}
		}
		else if (currentBlock == '*' || currentBlock == 'W' || currentBlock == 'E' || currentBlock == 'Q') {
			if (newBlock != '*' && newBlock != 'W' && newBlock != 'E' && newBlock != 'Q') {
				BuilderGlobals.numberOfStars--;
				if (BuilderGlobals.numberOfStars < 0) {
					BuilderGlobals.numberOfStars = 0;
				}
				limitsChanged = true;
			}
		}
		if (limitsChanged) {
			// Raised only when a count actually changed.
			notifyOfLimits();
		}
		if (!hasHitLimit) { //Always prevent that undesired cyan color...
			currentBlock = newBlock;
		}
	}
	
	/// <summary>
	/// Loads a cell: caches the SpriteRenderer that fillBlock relies on and sets the character and
	/// grid index without touching any count.
	/// </summary>
	public void setBlock(char character, Sprite sprite, int arrayPos) {
		if (spriteRenderer == null) {
			spriteRenderer = this.GetComponent<SpriteRenderer>();
		}
		spriteRenderer.sprite = sprite;
		currentBlock = character;
		arrayPosition = arrayPos;
	}
		
	private int getRow() {
		// Row-major: row and column come from the grid index divided by, and modulo, xGrids.
		return arrayPosition / Globals.xGrids;
	}
	
	private int getColumn() {
		return arrayPosition % Globals.xGrids;
	}
	
	public char getCurrentBlock() {
		return currentBlock;
	}
	
	private bool hasHitLimit(char block) {
		// A group is full at one key (K, J, Y or G), one ?, one ! or five of *, W, E and Q.
		if (block == 'K' ||
		    block == 'J' ||
		    block == 'Y' ||
		    block == 'G') {
			if (BuilderGlobals.numberOfKeys >= 1) {
				return true;
			}
		}
		else if (block == '?') {
			if (BuilderGlobals.numberOfEntries >= 1) {
				return true;
			}
		}
		else if (block == '!') {
			if (BuilderGlobals.numberOfExits >= 1) {
				return true;
			}
		}
		else if (block == '*' ||
		         block == 'W' ||
		         block == 'E' ||
		         block == 'Q') {
			if (BuilderGlobals.numberOfStars >= 5) {
				return true;
			}
		}
		return false;
	}
}
