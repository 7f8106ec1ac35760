/*
 * Builds room layouts as strings of grid characters, 21 columns wide, with a row of dashes at the
 * top and bottom. getLevel returns fixed layouts by level number. generateRandomLevel builds a
 * random layout: it draws one size option, picks two 6-row by 19-column segments (from ten-pattern
 * tables or from three joined 6-by-6 squares), and adds a wall character to each side of every
 * row. It then derives a top row and a bottom row from the segment rows next to them and fills
 * blank cells. That fill uses a weighted table when Globals.customMode is off, or a pool shaped by
 * CustomModeConfig flags when it is on. getLevel is reachable through PreviewCreator.getRoomString
 * only between OnEnable and OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Derives from MonoBehaviour so Unity calls OnEnable, OnDisable and OnApplicationQuit. The
/// generation methods only build strings; addComponent is the one member that creates scene
/// objects.
/// </summary>
public class Level : MonoBehaviour 
{
	/// <summary>
	/// Maps a grid character to an instantiated GameObject. Entries are added only by addComponent,
	/// and the map is reset to null on every enable; getComponentMap does not return this field.
	/// </summary>
	Dictionary<char, GameObject> components;

	/// <summary>
	/// Chance that each side-wall, top-row or bottom-row cell gets a spike character (R, L, D or U)
	/// when Globals.customMode is off, before joinLargeSegments or the 'O' checks pin some cells
	/// back to 'O'. At 0.2, a 6-cell wall column has 0.8^6, about 0.26, odds of holding no spike at
	/// all.
	/// </summary>
	float endlessSpikeChance = .2f;
	
	public void OnApplicationQuit()
	{
		// Sets the shared shutdown flag. Unity calls OnApplicationQuit before the disable and
		// destroy callbacks that run during quit, so code in those later callbacks can already
		// read Globals.isShuttingDown.
		Globals.isShuttingDown = true;
	}

	public void OnEnable()
	{
		// Drops any map left from an earlier enable.
		components = null;
		// Registers getLevel so PreviewCreator can ask for a fixed layout by level number. It is
		// paired with the removal in OnDisable, so an enable/disable cycle leaves neither a second
		// registration nor one on a disabled object.
		PreviewCreator.getRoomString += getLevel;
	}

	public void OnDisable()
	{
		// Must mirror the += in OnEnable. Removing a handler that is not registered does nothing
		// for C# delegates, so an extra disable is harmless.
		PreviewCreator.getRoomString -= getLevel;
	}

	public Dictionary<char, GameObject> getComponentMap()
	{
		// Forwards to LevelObjects instead of returning the local components field. Callers get
		// whatever LevelObjects builds, not entries added through addComponent.
		return LevelObjects.getComponentMap();
	}
    
	void addComponent(string resourceName, char index)
	{
		GameObject component;
		// Loads the prefab named resourceName from a Resources folder and instantiates a scene
		// copy of it, to be looked up later by its grid character.
		component = Instantiate(Resources.Load(resourceName)) as GameObject;
		// Dictionary.Add throws on a duplicate key, so each character can be registered only once
		// per map.
		components.Add(index, component);
		Vector3 pos = component.transform.position;
		// Moves the copy to x = -2000, keeping y and z from the prefab, and then deactivates it,
		// so it stays out of view and receives no updates until something activates it.
		pos.x = -2000.0f;
		component.transform.position = pos;
		component.SetActive(false);
	}
	
	public char hideKeyIn(int levelNumber)
	{
		// Maps a level number to one grid character. It returns 'K' for every level except 17
		// ('X') and 38 ('#'). The fixed layout for level 38 in getLevel contains no 'K' cell, and
		// the one for level 17 is mostly 'X' cells.
		char keyResult = 'K';
		switch(levelNumber)
		{
		case 17:
			keyResult = 'X';
			break;
		case 38:
			keyResult = '#';
			break;
		}
		return keyResult;
	}
	
	public char hideStarIn(int levelNumber)
	{
		// Same scheme for a second character: '*' by default, '#' for levels 4, 6, 15, 30 and 32,
		// and 'X' for level 17. Any number outside the listed cases, including those outside
		// getLevel's 1 to 40, gives '*'.
		char starResult = '*';
		switch(levelNumber)
		{
		case 4:
			starResult = '#';
			break;
		case 6:
			starResult = '#';
			break;
		case 15:
			starResult = '#';
			break;
		case 17:
			starResult = 'X';
			break;
		case 30:
			starResult = '#';
			break;
		case 32:
			starResult = '#';
			break;
		}
		return starResult;
	}
	
	public string generateRandomLevel()
	{
		// Opens with the 21-dash border row that the fixed layouts in getLevel also use. The
		// finished grid is 16 rows of 21 characters, 336 in all: border, top row, two 6-row
		// segments, bottom row, border.
		string result = "---------------------";
		
		// Custom mode can only force the extremes. With hasSpikes off, spikeChance is 0 and
		// Random.value < 0 never holds, so every wall, top and bottom cell is 'O'. With allSpikes
		// on, it is 1, so nearly every such cell not pinned to 'O' gets a spike character.
		// hasSpikes is checked first, so it wins when both flags say otherwise.
		float spikeChance = endlessSpikeChance;
		if(Globals.customMode)
		{
			if(!CustomModeConfig.hasSpikes)
			{
				spikeChance = 0;
			}
			else if(CustomModeConfig.allSpikes)
			{
				spikeChance = 1;
			}
		}

		// Random.Range with int arguments excludes the upper bound, so sizeOption runs from 0 to
		// 10 and maps onto the switch in selectRandomSegment. Both halves share this option, so
		// they come from the same pattern table, but each picks its own pattern within it.
		int sizeOption = Random.Range(0,11);

		// Each call yields 6 rows of 21 characters (126): a left wall character, 19 pattern
		// characters and a right wall character per row. Fresh wall strings are made for each half
		// because joinLargeSegments writes into the arrays it receives.
		string topRowAndSegment1 = joinLargeSegments(generateSideWall(true, spikeChance).ToCharArray(), selectRandomSegment(sizeOption),
		                                             generateSideWall(false, spikeChance).ToCharArray());
		string bottomRowAndSegment6 = joinLargeSegments(generateSideWall(true, spikeChance).ToCharArray(), selectRandomSegment(sizeOption),
		                                                generateSideWall(false, spikeChance).ToCharArray());

		// Starts at index 1 to skip the left wall character and takes the 19 pattern columns of
		// the first segment row. This lets the top row keep 'O' above every solid pattern cell.
		string topRow = generateTopRow(spikeChance, topRowAndSegment1.Substring(1,19));
		// The last of the six rows starts at 5 × 21 = 105; adding one to skip its left wall
		// character gives 106. This passes the 19 pattern columns of the lower segment's last row.
		string bottomRow = generateBottomRow(spikeChance, bottomRowAndSegment6.Substring(106,19));

		// The append order fixes the row order. Each frame row must sit directly against the
		// segment row it was derived from: the top row before the first segment row, the bottom
		// row after the last.
		result += topRow;
		result += topRowAndSegment1;
		result += bottomRowAndSegment6;
		result += bottomRow;
		result += "---------------------";

		// Copied to a char array so cells can be replaced in place; the string is rebuilt from the
		// array after the fill.
		char[] resultChars = result.ToCharArray(0, result.Length);

		if(Globals.customMode)
		{
			// Visits every cell, including the two dash border rows. generateCustomRandomBlock
			// returns '-' unchanged, because '-' matches none of its cases and is neither 'O' nor
			// a space.
			for(int i = 0; i < resultChars.Length; i ++)
			{
				// Skips the first and last column of each row, the side walls, which already got
				// their characters from spikeChance. With Globals.xGrids equal to the 21-character
				// row width, i = 42 is column 0 of row 2 and i = 62 is that row's last column.
				if(i%Globals.xGrids == 0)
				{
					continue;
				}
				if((i+1)%Globals.xGrids == 0)
				{
					continue;
				}
				// Under the same width, rows 1 and 14 are the rows from generateTopRow and
				// generateBottomRow. They are skipped, so their 'D' and 'U' cells depend only on
				// spikeChance and not on the custom filtering.
				if((i/Globals.xGrids) == 1)
				{
					continue;
				}
				if((i/Globals.xGrids) == 14)
				{
					continue;
				}

				// Unlike the endless branch, every interior cell is passed in, not only blanks.
				// The custom rules can also remove solid, spike or magic cells from the chosen
				// patterns before filling.
				resultChars[i] = generateCustomRandomBlock(resultChars[i]);
			}
		}
		else
		{
			// Endless mode leaves every pattern character as drawn and rolls only the spaces.
			// Walls, frame rows and dash rows hold no spaces, so only the two segments change.
			for(int i = 0; i < resultChars.Length; i ++)
			{
				if(resultChars[i] == ' ')
				{
					resultChars[i] = generateRandomBlock();
				}
			}
		}


		result = new string(resultChars);
		return result;
	}
	
	
	
	private string selectRandomSegment(int option)
	{
		float segmentOption;
		// The first roll decides whether to force the empty segment: below 0.1, option becomes 0
		// whatever sizeOption was.
		segmentOption = Random.value;
		if(segmentOption < 0.1f)
		{
			option = 0;
			//skip a lot
		}
		else
		{
			// Re-rolled so the value handed to a pattern table is spread over the whole 0 to 1
			// range. Reusing the first roll would keep it at 0.1 or above, and the first pattern
			// of every table (random < 0.1f) could never be chosen.
			segmentOption = Random.value;
		}

		// Worked odds of the empty segment: 0.1 from the forced roll plus 0.9 × 1/11 from
		// sizeOption 0, about 0.18.
		switch(option)
		{
		case 1:
			return selectLeftFreeSegment(segmentOption);
		case 2:
			return selectCenterFreeSegment(segmentOption);
		case 3:
			return selectRightFreeSegment(segmentOption);
		case 4:
			return selectLeftAndRightFreeSegment(segmentOption);
		case 5:
			return selectLeftAndCenterFreeSegment(segmentOption);
		case 6:
			return selectCenterAndRightFreeSegment(segmentOption);
		case 7:
			return selectCenterMagicBlocks(segmentOption);
		case 8:
			return selectLeftMagicBlocks(segmentOption);
		case 9:
			return selectRightMagicBlocks(segmentOption);
		case 10:
			// Builds the segment from three independently drawn 6-by-6 squares instead of a fixed
			// pattern. The result has the same 114-character shape as the tables.
			return joinSmallSegments(selectRandomSquare(), selectRandomSquare(),selectRandomSquare());
		default:
			// 114 spaces, an empty 6-row by 19-column segment. It is returned for option 0 and for
			// the forced roll, which then get all their content from the fill step.
			return "                                                                                                                  ";
		}
	}

	/// <summary>
	/// Each pattern table stores ten 6-row by 19-column segments row by row as 114 characters. The
	/// else-if ladder splits the value into ten bands of 0.1, so each pattern is equally likely.
	/// Every string must have at least 114 characters, because joinLargeSegments reads up to index
	/// 113.
	/// </summary>
	private string selectLeftFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "      OOOOOOOOOOOOO                              O   O           OOOOOOOOOOO       OOOOOOOOOOOO      OOOOOOOOOOOOO";								 // generated		
		}
		else if(random < 0.2f)
		{
            result = "                                           O                  O     O  O         OOOOOOOOOOOOOO                   ";
		}
		else if(random < 0.3f)
		{
            result = "                               O        OO       LO                  O  U         OOOOOOOOOOOOO                   ";
		}
		else if(random < 0.4f)
		{
            result = "                         OOOOOO             OOOOOO               OO                                   OOOOOOOOOOOO";  // designed 
		}
		else if(random < 0.5f)
		{
            result = "                              OR                 OOOOOOOO               LOOO               LOOO      OOOOOOOOOOOOO";
		}
		else if(random < 0.6f)
		{
            result = "                   OOO                OOOOO                           UUU        OOOOOOOOOOOOOO                   ";
		}
		else if(random < 0.7f)
		{
            result = "                                   O             O    O            OOO   O           OOOOO  O       OOOOOOOOOOOOOO";
		}
		else if(random < 0.8f)
		{
            result = "                        OOOOOOOOOOOOOO     OOOOOOOOOOOOOO                        OOOOOOOOOOOOOO                   ";                                         // designed
		}
		else if(random < 0.9f)
		{
            result = "      OOOOOOOOOOOOO                                                                                               ";
		}
		else
		{
            result = "                                          O                  O  O        O      O  O  O  O  O      OOOOOOOOOOOOOOO";                                      // designed
		}


		return result;
	}
	/// <summary>
	/// Same ten bands of 0.1. A pattern row that begins or ends with 'O', as in the first band
	/// here, pins the wall cell on that side to 'O'.
	/// </summary>
	private string selectCenterFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "OOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOO";
		}
		else if(random < 0.2f)
		{
            result = "OOOOOO       OOOOOO                                                                            OOOOOO       OOOOOO";                                            // designed
		}
		else if(random < 0.3f)
		{
            result = "OOOOOO                                                                                                      OOOOOO";
		}
		else if(random < 0.4f)
		{
            result = "             OOOOOO                                                                            OOOOOO             ";
		}
		else if(random < 0.5f)
		{
            result = "OOOOO              OOOOD              OOO            OOOO         O     LOOO               LOOO               OOOO";
		}
		else if(random < 0.6f)
		{
            result = "                    OOOOO       OOOOO   DDD            O                  O                  O OO                 ";
		}
		else if(random < 0.7f)
		{
            result = "                      OR         LO      OR         LO      OR         LO      OR         LO                      ";
		}
		else if(random < 0.8f)
		{
            result = "OOOOO         OOOOOOOOO           OOOOOOO             OOOOOO             OOOOOOO           OOOOOOOOO         OOOOO";
		}
		else if(random < 0.9f)
		{
            result = "OOOOO         OOOOOOOOOOOOO   OOOOOOOOOOOOO         OOOOOOOOOO         OOOOOOOOOOOOO   OOOOOOOOOOOOO         OOOOO";
		}
		else
		{
            result = "                                        O  O       O  O    O  O       O  O    O  O       O  O  OOOOOO       OOOOOO";
		}

		return result;
	}
	/// <summary>
	/// Ten patterns, one per 0.1 band. A value of 0.9 or more, including 1.0, which Random.value
	/// can return, lands in the final else.
	/// </summary>
	private string selectRightFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       OOOOOOOOOOOO       ";
		}
		else if(random < 0.2f)
		{
            result = "OOOOOOOOOOOO                                                                                   OOOOOOOOOOOO       ";
		}
		else if(random < 0.3f)
		{
            result = "                   OOO                OOOOOO             OOOOOO       OOOO                                        ";
		}
		else if(random < 0.4f)
		{
            result = "                       U              OOOOOOR                                                  OOOOOO             ";
		}
		else if(random < 0.5f)
		{
            result = "                   OOOO               OOOD    OOO                OOO                OOO                           ";
		}
		else if(random < 0.6f)
		{
            result = "                                          OOOOOO             DDDDDD                                               ";
		}
		else if(random < 0.7f)
		{
            result = "                      OOOOOO               OO                 OO               OOOOOO                             ";
		}
		else if(random < 0.8f)
		{
            result = "OOOOO              OOOO               OOO                OOO                OOOO               OOOOO              ";
		}
		else if(random < 0.9f)
		{
            result = "OOOOO              OOOOOOOOOOOOOO     OOO                OOO                OOOOOOOOOOOOOO     OOOOO              ";
		}
		else
		{
            result = "                   OOOOOOOOOO                  O           O  O   OOOO        O  O   O         OOOOOO             ";
		}
		
		return result;
	}
	/// <summary>
	/// Ten equal bands. Some patterns here put 'R', 'L', 'U' and 'D' inside the grid; in custom
	/// mode these become 'O' when hasSpikes is off, or a space when isAllBreakable is on.
	/// </summary>
	private string selectLeftAndRightFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "      OOOOOO             OOOOOO             OOOOOO                                OOOOOO             OOOOOO       ";
		}
		else if(random < 0.2f)
		{
            result = "                           OOO                OOO                OOO                OOO                           ";
		}
		else if(random < 0.3f)
		{
            result = "                                      OOOOOOR     LOOOOOOOOOOOOR     LOOOOOO                                      ";
		}
		else if(random < 0.4f)
		{
            result = "                      OOOOOOOOOOOOOO     O     O     O      O  O  OOOO  O      OOOO  O     O                      ";                                    // designed
		}
		else if(random < 0.5f)
		{
            result = "                   OOOO               OOOD     OOOO                OOO                  OOOO                      ";
		}
		else if(random < 0.6f)
		{
            result = "                            U                 LOR                 D                                               ";
		}
		else if(random < 0.7f)
		{
            result = "                        OOOO               OO                 OO    O            OOOOOOOO                         ";
		}
		else if(random < 0.8f)
		{
            result = "                         O      O           O      O           O      O           O      O                        ";
		}
		else if(random < 0.9f)
		{
            result = "                        OOO                  OOO                  OOO                  OOO                        ";
		}
		else
		{
            result = "                              OOOO             OOOO             OOOO             OOOO                             ";
		}
		
		return result;
	}
	/// <summary>
	/// Ten equal bands. Any cell other than 'O' in a pattern's first row or last row lets
	/// generateTopRow or generateBottomRow roll a spike character beside it.
	/// </summary>
	private string selectLeftAndCenterFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "            OOOOOOO      OOOOOOOD                                                                                 ";
		}
		else if(random < 0.2f)
		{
            result = "              OOOOO         O                 OOO                 O                 OOO    OOOO                   ";
		}
		else if(random < 0.3f)
		{
            result = "                                 O                 OOOOOO            LOOOOOO                O                     ";
		}
		else if(random < 0.4f)
		{
            result = "                                         O     O     O      O  O  OOOO  O      O  O  O                            ";
		}
		else if(random < 0.5f)
		{
            result = "                                               OOOO  O      OO     OOO  O               OOOO                      ";
		}
		else if(random < 0.6f)
		{
            result = "                                 U                 LO                                  OOO                        ";
		}
		else if(random < 0.7f)
		{
            result = "                               OOO                O                  O           OOOOOOOO                         ";
		}
		else if(random < 0.8f)
		{
            result = "                         O      O           OOOOOOOO           OOOOOOOO           O      O                        ";
		}
		else if(random < 0.9f)
		{
            result = "                                             OOOOOOOOOOOO         OOO                  OOO                        ";
		}
		else
		{
            result = "                                               OOOO             OOOOOOOOOOOO     OOOO                             ";
		}
		
		return result;
	}
	/// <summary>
	/// Ten equal bands. Only an 'O' at the first or last column of a row affects the walls; any
	/// other character there leaves the rolled wall character in place.
	/// </summary>
	private string selectCenterAndRightFreeSegment(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "                         OOOOOOO                                            OOOOOOO                               ";
		}
		else if(random < 0.2f)
		{
            result = "                        O   O             OOOOOOO                 O           OOOOOOOOO                           ";
		}
		else if(random < 0.3f)
		{
            result = "                     OOOO               OOOO               OOOO               OOOO                                ";
		}
		else if(random < 0.4f)
		{
            result = "                       OO                O    OO            O  O  OO           O  O  O                            ";
		}
		else if(random < 0.5f)
		{
            result = "OOOOOO                                                      OO     OOO                  OOOO   OOOOOO             ";
		}
		else if(random < 0.6f)
		{
            result = "                      OR                 OR                 OR       U         OR      OOO                        ";
		}
		else if(random < 0.7f)
		{
            result = "OOOO                                  OOOO        O                  O           OOOOOOOO                         ";
		}
		else if(random < 0.8f)
		{
            result = "                     O                  O   OOO  OOO       O   OOO OOOO                        OO                 ";
		}
		else if(random < 0.9f)
		{
            result = "OOOO                                  OOOOOOOOOOOO           O    OOO           O      OOO                        ";
		}
		else
		{
            result = "                      O                  O     OOOO      OOOOOOOOOOOO            OOOO                             ";
		}
		
		return result;
	}
	/// <summary>
	/// Ten equal bands of patterns built largely from '0', '9' and '@'. In custom mode these three
	/// become spaces when hasMagicBlocks is off; in endless mode they are kept as drawn.
	/// </summary>
	private string selectCenterMagicBlocks(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "        0           @      0                  0       @          0                  0                  0          ";
		}
		else if(random < 0.2f)
		{
            result = "        9                  9                  9                  9    @       @     9                  9          ";
		}
		else if(random < 0.3f)
		{
            result = "        0                  0       @          0             @    9                  9                  9          ";
		}
		else if(random < 0.4f)
		{
            result = "                       @                                 0000000000000000000                                    @ ";
		}
		else if(random < 0.5f)
		{
            result = "             @     9999999999999999999                                           @                                ";
		}
		else if(random < 0.6f)
		{
            result = "        9                  9                  9         @ @      90000000OOO        9         @        9          ";
		}
		else if(random < 0.7f)
		{
            result = "        0                  0   @              0   O              0   O          @OOO0OOOO              0          ";
		}
		else if(random < 0.8f)
		{
            result = "                        00000000000    UU  0         0  @ OO  0   @     0        00000000000                      ";
		}
		else if(random < 0.9f)
		{
            result = " @      9                  9     @    000000009                  90000000000    @   9     @            9          ";
		}
		else
		{
            result = "        9                  0      O  @        9      O   OOOOOOO 0      O       @O  9                  0          ";
		}

		return result;
	}
	/// <summary>
	/// Ten equal bands using the same '0', '9' and '@' characters as selectCenterMagicBlocks, with
	/// the columns arranged differently.
	/// </summary>
	private string selectLeftMagicBlocks(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "    0               @  0                  0           @      0                  0                  0              ";
		}
		else if(random < 0.2f)
		{
            result = "    9                  9                  9                  9    @           @ 9                  9              ";
		}
		else if(random < 0.3f)
		{
            result = "    0                  0           @      0                  @                  9                  9              ";
		}
		else if(random < 0.4f)
		{
            result = "    9               @  9       @          9              0000000000000000000    9               @  9            @ ";
		}
		else if(random < 0.5f)
		{
            result = "@   0        @     9999999999999999999    0                  0               @  0       @          0              ";
		}
		else if(random < 0.6f)
		{
            result = "    9                  9         O        9         O     @  90000000OOO@       9         O        9              ";
		}
		else if(random < 0.7f)
		{
            result = "    0                   0      @            0     OR            0    O          @OOO0OOOO              0          ";
		}
		else if(random < 0.8f)
		{
            result = "                    O   09999999990    O   0         0  @ O   0   @     0        09999999990                      ";
		}
		else if(random < 0.9f)
		{
            result = " @  9                  9         @    00009                  900000000000000 @  9         @        9              ";
		}
		else
		{
            result = "    9                  0   9      O  @    9   0  9   O   OO  0   9  0   O   @   9   0              0              ";
		}	

		return result;
	}
	/// <summary>
	/// Ten equal bands. A '0', '9' or '@' in a pattern's edge column does not pin the wall, since
	/// joinLargeSegments checks only for 'O'.
	/// </summary>
	private string selectRightMagicBlocks(float random)
	{
		string result;
		if(random < 0.1f)
		{
            result = "              0     @            0                  0  @               0                  0                  0    ";
		}
		else if(random < 0.2f)
		{
            result = "              9                  9                  9                  9  @   @           9                  9    ";
		}
		else if(random < 0.3f)
		{
            result = "              0                  0 @                0       @          9                  9                  9    ";
		}
		else if(random < 0.4f)
		{
            result = "                       @                                 0000000000000000000                                    @ ";
		}
		else if(random < 0.5f)
		{
            result = "             @     9999999999999999999                               OOO         @       OO                       ";
		}
		else if(random < 0.6f)
		{
            result = "              9         OR       9         OR       9   @ @   OR       9000O              9   @              9    ";
		}
		else if(random < 0.7f)
		{
            result = "              0         OOOO     0   @     OO       0   O     OO       0   O  OOOOOOOO@OOO0O  O              0    ";
		}
		else if(random < 0.8f)
		{
            result = "                        00000000000        0         0  @     9   @     9        00000000000                      ";
		}
		else if(random < 0.9f)
		{
            result = " @            9                  9  @ 000000000000009                  90000    @         9  @               9    ";
		}
		else
		{
            result = "              9        OOO       0   @    O@O       9        O O       0        O O       9                  0    ";
		}
		
		return result;
	}



	/// <summary>
	/// Picks one 6-by-6 square, stored row by row as 36 characters. Values below 0.05 and at or
	/// above 0.95 both give an empty square, about 10% together. Each band in between is 0.01 wide,
	/// so each drawn square has 1% odds. joinSmallSegments reads only the first 36 characters.
	/// </summary>
	private string selectRandomSquare()
	{
		float random;
		random = Random.value;
		//we assume we'll always have a left or right exit...

		if(random < 0.05f)
		{
            return "                                    ";
		}
		else if(random < 0.06f)
		{
            return "        U    LOR    D               ";
		}
		else if(random < 0.07f)
		{
            return "               U    LOR    D        ";
		}
		else if(random < 0.08f)
		{
            return "       OOOO  OOOO  OOOO  OOOO       ";                                                                                        // designed
		}
		else if(random < 0.09f)
		{
            return "       O  O  O  O  O  O  OOOO       ";
		}
		else if(random < 0.1f)
		{
            return "       OOOO  O  O  O  O  O  O       ";
		}
		else if(random < 0.11f)
		{
            return "       OOOO  O     O     OOOO       ";
		}
		else if(random < 0.12f)
		{
            return "       OOOO     O     O  OOOO       ";
		}
		else if(random < 0.13f)
		{
            return "          U     O                   ";
		}
		else if(random < 0.14f)
		{
            return "                    O     D         ";
		}
		else if(random < 0.15f)
		{
            return "                    OR              ";
		}
		else if(random < 0.16f)
		{
            return "             LO                     ";
		}
		else if(random < 0.17f)
		{
            return "               O                    ";
		}
		else if(random < 0.18f)
		{
            return "                    OOO             ";
		}
		else if(random < 0.19f)
		{
            return "       O     O     O     D          ";
		}
		else if(random < 0.2f)
		{
            return "             OOOO  OOOO             ";
		}
		else if(random < 0.21f)
		{
            return "        OO    OO    OO    OO        ";
		}
		else if(random < 0.22f)
		{
            return "              OO    OO              ";
		}
		else if(random < 0.23f)
		{
            return "                O     O     O       ";
		}
		else if(random < 0.24f)
		{
            return "       OO     O O     O     O       ";
		}
		else if(random < 0.25f)
		{
            return "          O    O    O      O        ";
		}
		else if(random < 0.26f)
		{
            return "         LO  OR            O        ";
		}
		else if(random < 0.27f)
		{
            return "       O  O                         ";
		}
		else if(random < 0.28f)
		{
            return "                         O  O       ";
		}
		else if(random < 0.29f)
		{
            return "             O        O  O          ";
		}
		else if(random < 0.3f)
		{
            return "                      O     O       ";
		}
		else if(random < 0.31f)
		{
            return "                O    LO     O       ";
		}
		else if(random < 0.32f)
		{
            return "       OOOO  D  D                   ";                                                                                        // designed
		}
		else if(random < 0.33f)
		{
            return "             OR    O                ";
		}
		else if(random < 0.34f)
		{
            return "               O                    ";
		}
		else if(random < 0.35f)
		{
            return "                     U   O O        ";
		}
		else if(random < 0.36f)
		{
            return "                O   OOO     O       ";
		}
		else if(random < 0.37f)
		{
            return "       O     O  O  O  O     O       ";
		}
		else if(random < 0.38f)
		{
            return "              OOR                   ";
		}
		else if(random < 0.39f)
		{
            return "       OOOO  O     O     O          ";
		}
		else if(random < 0.4f)
		{
            return "       OOOO      O     O     O       ";
		}
		else if(random < 0.41f)
		{
            return "          O     O     O  OOOO       ";
		}
		else if(random < 0.42f)
		{
            return "       O     O     O     OOOO       ";
		}
		else if(random < 0.43f)
		{
            return "          O  OO     OO              ";
		}
		else if(random < 0.44f)
		{
            return "                O     O     O       ";
		}
		else if(random < 0.45f)
		{
            return "       OO                           ";
		}
		else if(random < 0.46f)
		{
            return "                          O         ";
		}
		else if(random < 0.47f)
		{
            return "        OOO    D                    ";
		}
		else if(random < 0.48f)
		{
            return "              LO                    ";
		}
		else if(random < 0.49f)
		{
            return "       O       O   O                ";
		}
		else if(random < 0.5f)
		{
            return "        OOO    O     O     O        ";
		}
		else if(random < 0.51f)
		{
            return "              O     O    OOO        ";
		}
		else if(random < 0.52f)
		{
            return "        O     OR   LO     O         ";
		}
		else if(random < 0.53f)
		{
            return "          U  OOOO  D                ";
		}
		else if(random < 0.54f)
		{
            return "       O                            ";
		}
		else if(random < 0.55f)
		{
            return "                O    LO             ";
		}
		else if(random < 0.56f)
		{
            return "       O      O                     ";
		}
		else if(random < 0.57f)
		{
            return "          O              O          ";
		}
		else if(random < 0.58f)
		{
            return "              O      O              ";
		}
		else if(random < 0.59f)
		{
            return "        O     O           O         ";
		}
		else if(random < 0.6f)
		{
            return "               O                    ";
		}
		else if(random < 0.61f)
		{
            return "                          OO        ";
		}
		else if(random < 0.62f)
		{
            return "         U    OOR    D              ";
		}
		else if(random < 0.63f)
		{
            return "              O O           O       ";
		}
		else if(random < 0.64f)
		{
            return "       O     OU    OO               ";
		}
		else if(random < 0.65f)
		{
            return "                     LO             ";
		}
		else if(random < 0.66f)
		{
            return "        O                 O         ";
		}
		else if(random < 0.67f)
		{
            return "       O  O  O  O  O  O  O  O       ";
		}
		else if(random < 0.68f)
		{
            return "        OOO          U    OOO       ";
		}
		else if(random < 0.69f)
		{
            return "               O   O                ";
		}
		else if(random < 0.7f)
		{
            return "               OU    OO             ";
		}
		else if(random < 0.71f)
		{
            return "        OOO   LO                    ";
		}
		else if(random < 0.72f)
		{
            return "               O     D     O        ";
		}
		else if(random < 0.73f)
		{
            return "             OOO                    ";                                                                                             // designed
		}
		else if(random < 0.74f)
		{
            return "         O    OO     O              ";
		}
		else if(random < 0.75f)
		{
            return "       OO            OO             ";
		}
		else if(random < 0.76f)
		{
            return "        OO   OOOO   OO              ";
		}
		else if(random < 0.77f)
		{
            return "       OO     OO     OO   OO        ";
		}
		else if(random < 0.78f)
		{
            return "       OOOO   OO   OOOO    O        ";
		}
		else if(random < 0.79f)
		{
            return "      000000                   @    ";
		}
		else if(random < 0.8f)
		{
            return "@      0000  0  0  0 @0  0000       ";
		}
		else if(random < 0.81f)
		{
            return "          0   @ 0     0  0000       ";
		}
		else if(random < 0.82f)
		{
            return "             0     0     0000    @  ";
		}
		else if(random < 0.83f)
		{
            return "     @ 0000  9  9  9  9  0000       ";
		}
		else if(random < 0.84f)
		{
            return "999999         @              000000";
		}
		else if(random < 0.85f)
		{
            return "       99      99     9     9 @     ";
		}
		else if(random < 0.86f)
		{
            return "9    @ 9      9      9      9 @    9";
		}
		else if(random < 0.87f)
		{
            return "0 @  9 0  9   09  @ 90 @ 9  0 9  @ 0";
		}
		else if(random < 0.88f)
		{
            return "@     999999                  000000";
		}
		else if(random < 0.89f)
		{
            return "@     900009 0  0  0 @0  0000      @";
		}
		else if(random < 0.90f)
		{
            return " 0  9  0  9  0  9@ 0  9 @0  9  0  9 ";
		}
		else if(random < 0.91f)
		{
            // Squares from here on use 'M' and digits, which custom mode clears together with 'R',
            // 'L', 'U', 'D' and the other characters in that group when hasSpikes is off or
            // isAllBreakable is on.
            return "M                    55             ";
		}
		else if(random < 0.92f)
		{
            return "       75            M              ";
		}
		else if (random < 0.93f)
		{
			return "       3  8  3M 8  3     3          ";
		}
		else if(random < 0.94f)
		{
            return "       3  6     4      M   2        ";
		}
		else if(random < 0.95f)
		{
            return "         1    6        2  M          ";
		}
		else
		{
            // Second empty band, 0.95 and up, matching the one below 0.05.
            return "                                    ";
		}
	}

	/// <summary>
	/// Builds one 6-cell wall column, one character per segment row. Each cell is rolled on its
	/// own: 'R' on the left or 'L' on the right with probability spikeChance, otherwise 'O'.
	/// </summary>
	private string generateSideWall(bool left, float spikeChance)
	{
		string result = string.Empty;
		for (int i = 0; i < 6; i++)
		{
			if (left)
			{
				result += generateLeftCharacter(spikeChance);
			}
			else
			{
				result += generateRightCharacter(spikeChance);
			}
		}
		return result;
	}

	/// <summary>
	/// Lays three 36-character squares side by side as one 114-character segment. Row i of each
	/// square starts at i * 6, so row 2 reads indices 12 to 17. Each output row is 6 + 1 + 6 + 6 =
	/// 19 characters.
	/// </summary>
	private string joinSmallSegments(string grid1, string grid2, string grid3)
	{
		string result = string.Empty;
		for(int i = 0; i < 6; i++)
		{
			result += grid1.Substring(i * 6,6);
			// The added space makes up the 19th column. Column 6 of every row of such a segment is
			// therefore always empty before the fill, while grid2 and grid3 touch with no gap.
			result += " ";
			result += grid2.Substring(i * 6,6);
			result += grid3.Substring(i * 6,6);
		}
		return result;
	}

	/// <summary>
	/// Interleaves wall cells and pattern rows into 6 rows of 21 characters. It needs a segment of
	/// at least 114 characters and wall arrays of at least 6 cells, and it writes into the wall
	/// arrays it is given.
	/// </summary>
	private string joinLargeSegments(char[] leftWall, string segment, char[] rightWall)
	{
		string result = string.Empty;
		for(int i = 0; i < 6; i++)
		{
			// A solid first pattern cell pins the left wall cell to 'O', so a rolled 'R' never
			// sits directly against a solid pattern cell. Example: row 2 starts at segment[38]; if
			// that is 'O', leftWall[2] becomes 'O' whatever was rolled.
			if(segment[i*19] == 'O')
			{
				leftWall[i] = 'O';
			}
			result += leftWall[i];
			result += segment.Substring(i*19,19);
			// i*19 + 18 is the last column of row i; for i = 5 that is index 113. The right wall
			// is pinned the same way.
			if(segment[i*19 + 18] == 'O')
			{
				rightWall[i] = 'O';
			}
			result += rightWall[i];
		}
		return result;
	}

	//used in open-ended mode - since we don't worry about join points, 
	//we should be able to use uniformly random characters
	private char generateRandomBlock()
	{
		// Fills one blank cell in endless mode. A first roll above 0.6 (40% of cells) places a
		// character, otherwise the cell stays a space; the second roll then walks cumulative
		// thresholds.
		float characterRandom = Random.value;
		char result = ' ';
		if(characterRandom > 0.6f)
		{
			characterRandom = Random.value;
			// Twelve characters get 0.01 each, covering 0 to 0.12. Then 'T' and '$' get 0.04 each,
			// '#' 0.25, 'X' 0.2, 'B' 0.15, 'V' 0.1, and 'F' and '^' 0.05 each. Per blank cell, '#'
			// appears with 0.4 × 0.25 = 0.1 odds and each 0.01 character with 0.004.
			if(characterRandom < 0.01f)
			{
				result = '&';
			}
			else if(characterRandom < 0.02f)
			{
				result = '_';
			}
			else if(characterRandom < 0.03f)
			{
				result = '(';
			}
			else if(characterRandom < 0.04f)
			{
				result = ')';
			}
			else if(characterRandom < 0.05f)
			{
				result = '=';
			}
			else if(characterRandom < 0.06f)
			{
				result = '.';
			}
			else if(characterRandom < 0.07f)
			{
				result = ',';
			}
			else if(characterRandom < 0.08f)
			{
				result = '>';
			}
			else if(characterRandom < 0.09f)
			{
				result = '<';
			}
			else if(characterRandom < 0.1f)
			{
				result = 'P';
			}
			else if(characterRandom < 0.11f)
			{
				result = 'H';
			}
			else if(characterRandom < 0.12f)
			{
				result = '%';
			}
			else if(characterRandom < 0.16f)
			{
				result = 'T';
			}
			else if(characterRandom < 0.2f)
			{
				result = '$';
			}
			else if(characterRandom < 0.45f)
			{
				result = '#';
			}
			else if(characterRandom < 0.65f)
			{
				result = 'X';
			}
			else if(characterRandom < 0.8f)
			{
				result = 'B';
			}
			else if(characterRandom < 0.9f)
			{
				result = 'V';
			}
			else if(characterRandom < 0.95f)
			{
				result = 'F';
			}
			else
			{
				result = '^';
			}
		}
		
		return result;
	}
	/// <summary>
	/// Custom-mode replacement for one interior cell. It first removes characters the active
	/// CustomModeConfig flags exclude. If the cell was a space or has just been emptied, it may
	/// then fill it from a pool built from the flags. The checks read currentBlock, the original
	/// character, while result carries the latest replacement.
	/// </summary>
	private char generateCustomRandomBlock(char currentBlock)
	{
		char result = currentBlock;
		// What removed spike-group characters turn into: 'O' normally, or a space under
		// isAllBreakable so the freed cell can be refilled below.
		char fallbackChar = 'O';

		if(CustomModeConfig.isAllBreakable)
		{
			fallbackChar = ' ';
		}
		
		// Solid cells stay solid unless everything is breakable. Returning early also keeps them
		// out of the random fill.
		if(!CustomModeConfig.isAllBreakable && currentBlock == 'O')
		{
			return currentBlock;
		}

		// This group is cleared as a whole when hasSpikes is off or isAllBreakable is on. Example:
		// 'L' with hasSpikes off and isAllBreakable off becomes 'O' and is not refilled; with
		// isAllBreakable on it becomes a space and goes on to the fill.
		if(!CustomModeConfig.hasSpikes || CustomModeConfig.isAllBreakable)
		{
			switch(currentBlock)
			{
			case 'R':
			case 'L':
			case 'U':
			case 'D':
			case 'S':
			case 'A':
			case 'M':
			case 'C':
			case 'Z':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			case '6':
			case '7':
			case '8':
				result = fallbackChar;
				break;												
			}
		}
		// With hasMagicBlocks off, '0', '9' and '@' become spaces whatever the other flags are, so
		// they are also candidates for the fill below.
		if(!CustomModeConfig.hasMagicBlocks)
		{
			switch(currentBlock)
			{
			case '0':
			case '9':
			case '@':
				result = ' ';
				break;
			}
		}
		
		// Under isAllBreakable every 'O' from the patterns is emptied; the early return above has
		// already handled 'O' in the other case.
		if(CustomModeConfig.isAllBreakable && currentBlock == 'O')
		{
			result = ' ';
		}

		//doesn't replace set patterns

		if(currentBlock == ' ' || result == ' ')
		{
			// Reached for original spaces and for cells emptied above. As in endless mode, a first
			// roll at or below 0.6 leaves result as it is, so 60% of these cells stay empty.
			float characterRandom = Random.value;
			if(characterRandom > 0.6f)
			{
				// A second roll below 0.1 with hasPowerUps on picks from the power-up set. Every
				// other case, including a roll below 0.1 with hasPowerUps off, draws from the
				// general pool.
				characterRandom = Random.value;
				
				//powerups and chests are extremely rare.
				if(characterRandom < .1f && CustomModeConfig.hasPowerUps)
				{
					// Four base characters, eight with hasChests on, each equally likely. With
					// chests on, '.' gets 1/8 of these picks, and the whole set lands on a
					// candidate cell with 0.4 × 0.1 = 0.04 odds.
					string probableCharsPowerups = ".,><"; 
					if(CustomModeConfig.hasChests)
					{
						probableCharsPowerups += "&_()";
					}
					if(probableCharsPowerups != string.Empty)
					{
						int randSelect = Random.Range(0, probableCharsPowerups.Length);
						result = probableCharsPowerups[randSelect];
					}
				}
				else
				{
					// The pool is built by concatenation, so repeated characters act as weights.
					// With hasStandardBlocks alone, the 17 characters give '#' 6/17, 'B' 5/17, and
					// 'V' and 'X' 3/17 each. hasTimeAndLives adds '$%' only inside the
					// standard-blocks branch, but always adds 'TH'.
					string probableChars = string.Empty;
					if(CustomModeConfig.hasStandardBlocks)
					{
						probableChars += "######BBBBBVVVXXX";
						if(CustomModeConfig.hasTimeAndLives)
						{
							probableChars +="$%";
						}
					}
					if(CustomModeConfig.hasMagicGems)
					{
						probableChars += "F";
					}
					if(CustomModeConfig.hasChests)
					{
						probableChars += "^";
					}
					if(CustomModeConfig.hasScore)
					{
						probableChars += "=P";
					}
					if(CustomModeConfig.hasTimeAndLives)
					{
						probableChars += "TH";
					}
					// With every contributing flag off, the pool is empty and result is kept, so
					// the cell stays a space.
					if(probableChars != string.Empty)
					{
						// Int Random.Range excludes the upper bound, so the index always falls
						// inside the pool.
						int randSelect = Random.Range(0, probableChars.Length);
						result = probableChars[randSelect];
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 'R' with probability spikeChance, else 'O'. A spikeChance of 0 always gives 'O',
	/// because Random.value is never below 0.
	/// </summary>
	private string generateLeftCharacter(float spikeChance)
	{
		float characterRandom = Random.value;
		if(characterRandom < spikeChance)
		{
			return "R";
		}
		return "O";
	}
	/// <summary>
	/// Counterpart for the right wall, using 'L'.
	/// </summary>
	private string generateRightCharacter(float spikeChance)
	{
		float characterRandom = Random.value;
		if(characterRandom < spikeChance)
		{
			return "L";
		}
		return "O";
	}
	/// <summary>
	/// Builds the 21-character row above the upper segment: 'O' corners, then for each of the 19
	/// pattern columns 'O' above a solid pattern cell, otherwise 'D' with probability spikeChance.
	/// Example: if topOfSegment starts with "OO  ", the first two inner cells are always 'O' and
	/// the next two are rolled.
	/// </summary>
	private string generateTopRow(float spikeChance, string topOfSegment)
	{
		string result = "O";
		for(int i = 0; i < 19; i++)
		{
			if(topOfSegment[i] == 'O')
			{
				result += "O";
			}
			else
			{
				float characterRandom = Random.value;
				if(characterRandom < spikeChance)
				{
					result += "D";
				}
				else
				{
					result += "O";
				}
			}
		}
		result += "O";
		return result;
	}
	/// <summary>
	/// Mirror of generateTopRow for the row under the lower segment, writing 'U' instead of 'D' and
	/// also keeping 'O' corners.
	/// </summary>
	private string generateBottomRow(float spikeChance, string bottomOfSegment)
	{
		string result = "O";
		for(int i = 0; i < 19; i++)
		{
			if(bottomOfSegment[i] == 'O')
			{
				result += "O";
			}
			else
			{
				float characterRandom = Random.value;
				if(characterRandom < spikeChance)
				{
					result += "U";
				}
				else
				{
					result += "O";
				}
			}
		}
		result += "O";
		return result;
	}


	/// <summary>
	/// Returns the fixed layout for levels 1 to 40, framed by the same dash rows that
	/// generateRandomLevel uses. Any other number, such as 0, a negative or 41, falls through to
	/// string.Empty. Callers reach this method through PreviewCreator.getRoomString while the
	/// component is enabled.
	/// </summary>
	public string getLevel(int level)
	{
		switch (level) {
		case 1:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO        ###        OO        #K#        OO   #*#  ###  #*#   OO   ###       ###   OO                   OO                   OO?        *        !OO                   OO   ###       ###   OO   #*#   T   #*#   OO                   OO                   OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 2:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO                  !OO    * T       #    OOOOOOOOO       #*   OO              #    OO        #*#        OO        # #        OO        # #  O     OOBB      # #  O     OOKB           O   OOOOBB           O     OOBBB          O  *  OO*BB      ?   O     OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 3:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO  O              * OO  O      OOOOOO    OO  OK        **O    OO  OOO    OOOOOO    OO                   OO?                  OO                   OO    *              OO                   OO      TOOXXX       OO       O!$*X       OO       OOXXX       OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 4:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOOOOOOOT#V*V#TOOOOOOOOOOOOOO##VKV##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V!V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOO##V V##OOOOOOOOOOOOOOT#V?V#TOOOOOOOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 5:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO    !##W#         ?OO    *####          OO                   OO               O   OO     ##########O   OO          *    O   OO      UUUUUUUUUO   OO    OOOOOOOOOOOOXGXOO    VDDDDDDDDDDO   OO               O   OO               O $ OO BBT          *OV*VOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 6:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOT         KO#######OO      U    O#######OO  O  LOR   O#######OO *O   D    OO#####OOOOOO        OD  V  DOOOOO   ?            OOOOOO               OOO*V                OOOOOOOOO        $   OOOOBB     OO O X*X  OOOOBB *  OOOTO      OOOOOOOOOOOOOTO     !OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 7:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO*                 !OO BOOOOOOOOOOOOOVVO OO  O  $        O  O OO  O# OOOOOOO  O  O OO  O# O  #T O  O  O OO  O  O  O? O  O  O OO##O  O  OOOO  O  O OO  O  O        O  O OO  O$$OOOOOOOOOO$$O OO  O              O OO  OOOOOOOOOOOOOOOO OOK      #####      *OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 8:
			return "---------------------ODDDDDDDDDDDDDDDDDDDOR                  !LR                   LR                   LR ################# LR ###BBBBBBBBBBB### LR ###BVX$#K#$XVB### LR ###BVX$###$XVB### LR ###BBBBBBBBBBB### LR ################# LR         T         LR                   LR?                  LOUUUUUUUUUUUUUUUUUUUO---------------------";
		case 9:
			return "---------------------OOOOODDDOOOOOOOOOOOOOO?  O *         #   LO   O           #   LO   O   OOOOOOOOO   OO   O   O     V$    OO   O   O     V$    OO   O000O   OOOOOOOOOO   O   O          !OO   O   O@          OO   O K OOOOOO##V##OOO   OX$XO           OO *    TO           OO      @O*          OOUUUOOOOOOOOOOOOOOOOO---------------------";
		case 10:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO@        O      ***OO         9        @OO00000OOOOOOOOOOOOOOOO                   OO                 K OO@                  OOOOOOOOOOO####O00000OOOO  OOOOO    OO    OOO    OOO    OOOX$$XOO      O    OOOO#VV#OO  OO      OOOOO####OO? OOT    OOOOOOX!XXOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 11:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOR         *         LR                   LOOOOOOOOOOOOOOXVVVVXOR                   LR        BBB        LR        BBT!       LOX$XX$XOOOOOOOOOOOOOOR      #######  *   LR      #######  T   LOOOOOOO#######OOOOOOOR                   LR *       ?       . LOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 12:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO?     @O*          OO       O        T@ OO*  T   O           OO0000000OO000OOOOOOOOO*      9     X$    OO$$###  9          @OO@   !  9           OOOOOO999999999 99   OO          OR9 9LOXXOO   BB     OR9 9LOOOOO  *@B     OR9K9LOOOOO       $  OR9*9LOOOOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 13:
			return "---------------------ODDDDDDDDDDDDDDDDDDDOR                   LR                   LR  *   BBBBBBB   *  LR      B#####B      LR      B#   #B      LR  K   B# ? #B   !  LR      B#   #B      LR      B#####B      LR      BBBBBBB      LR  *      T      *  LR         ,         LR                   LOUUUUUUUUUUUUUUUUUUUO---------------------";
		case 14:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO?   OTBBVKVBBTO   *OO     O#######O     OOO     OO$$$OO     OOOOO     O   O     OOOOOOO    O000O    OOOOO##               B#OOXX       T       ##OOOOO    O###O    OOOOOOO     OBBBO     OOOOO     OOV!VOO     OOO     OOOTTTOOO     OO*   OOOOO@OOOOO   *OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 15:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO*        9######K##OO  OR     9#########OO. OR     9##T#@#T##OO  D      9#########OO         9#########OO999999999 #########OO          000000000OO  *      0         OO         0         OO         0    T    OO         0   VVV   OO!        0   V@V  ?OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 16:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO         X     >   OO        $X$        OO       XXXXX       OO      $XXXXX$      OO     XXOOXOOXX     OO    $XXOOXOOXX$    OO   XXXXXXXXXXXXX   OO     #########     OO     ##OO#OO##     OO     ##OO#OO##     OO    T#########T    OOKBBUU####?####UUBB!OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 17:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO?XXX$XXXXO$XXXXXXXKOOXXXXXXXXXOXXXX$XXXXOOOOOOOX$XXOXX$XXXXXXOOXXXXXXXXXOXXOOOOXXXOOXXXXXXOXXOXXOOOOXXXOOXXXXXXOXXOXXOOOOXXXOOX$XXXXOX$OXXOOOOXXXOOXXXXX$OXXOXXXXXXXXXOOXXX.XXOXXOXXXX$XXXXOOXOXXXXXXXOXXXXXOXXXOOXXOXXXX$XXXXXXOOXXXOO$XX$X$XXXXXXXXXXXX!OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 18:
			return "---------------------OOOOOOOOSOOOOOOOOOSOOO?+++++++   *      *OOOOOOOOOAO        AOOOOOOOOOO !OR        OOO ** OO   OR       OOO    OO    ORT  <  OOO OO OO     OR     OOO    OO      OR    OOO  * OO       OR   OO   OOOO        O$K$OO  OOOOO            OO      0            OO      0           @OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 19:
			return "---------------------OSSSSSSSSSSSSSSSSSSSOZ                  *CZ  ?  #X#$#$#X#     CZ     X       X     CZ     # BBBBB #     CZ     % BVVVB X    KCZ     #*BV!VB #     CZ     X BVVVB %     CZ     # BBBBB #     CZ     X   T   X     CZ     #X#$#$#X#     CZ                   CZ*           *      COAAAAAAAAAAAAAAAAAAAO---------------------";
		case 20:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOT               999OO      #         9!9OO     @#         999OOBBBOOOOOO^O        OO   OOOOOO O   AAA  OO   OOOOOO?O   SSS  OO   OOOOOOOO        OO VCO    DDD        OO VCO         000   OO VCOXQX      0K0   OO VCOXXX      000   OO*VCOXXX            OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 21:
			return "---------------------ODDDDDDDDDDDDDDDDDDDOO                   OOSSSSS     T       OOO                 OOOO?                 OOO                !OOOOAAAAA          OOOOOO                  OOO                   OO^^OOOOO^(OOOO^^OO  OO    O     O     O  OOXXX O BB  O  V  O^)OOXX$ O BBK O V*V OTTOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 22:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO   9     O!OT     ?OO0   9    V^V       OO 0   9             OO  0   9      BBBBB OO   0   9     BTTTB OO@   0   9    BBBBB OO 9   0   9         OO  9   0   9        OO   9   0   9       OO0   9   0   9      OO+0   9   0   9   $XOO*+@ < 9   @   9  XKOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 23:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO  ####            KOO  #@##       999999OO  ####       666666OO######            TOO!                  OOOOOOOOOOOOO4+3OOOOOOOT##  OOOOOO       OOO#M#  OOOOOO        OO###  555555   OO   OO     ++++++  OOOO$$OO     ++++++ OOOOOOMOO?  , 666666OOOOOOOOOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 24:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOT          O   !  @OO           O?     TOO      $O   O0000000OO  3   $O K O       OO##8++7OO   O@      OOW#8++7O   $O       OO##8++7OMX$XO9999999OOOO8++7OOOOOO       OOMOO  OOO  @O      @OO  O  #9    O       OO     #9     0000000OO     TTO           OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 25:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO                 #*OO        K    UUU ##OO            LOOOR  OO            LO!OR  OO   +++      L5 5R <OO   +++             OO  OR+LOX           OO  OR+LOX           OO  OR?LO            OOVVOOUOO            OO  *OOO*      BBB   OO             BMB  TOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 26:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO++++++++++++++++++MOO?++++++++++++++++++OOO22222222222222+++!OOM  ++++++++++++++++OO   ++++++++++++++++OO   6666666666666666OO           O   BY  OO XXXXX    OOO  BB  OO XXXXX    OOOO     OO XXQXX     O       OO XXXXX          T  OO                   OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 27:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO!       000*       OO        0M0   99999OO22222   000   9W###OO*             9#K##OO              9###WOO00@00OOOOOOOOOOOOOOOO        &78       TOO         78        OOVVVVV    78    OO++OOVVVVV    55%   O++OOOVVVVV          OFO OOTTVVV         MO++?OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 28:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOOOR  *  LOOOOOO*  OOR*OR     LOOOOOOO   OR ?OOFFOOOO  TOOO   OR   O          O)   OR   O    OO         OR   OUUOOO   ###    OR   OOOO*    V!V    OO   O$%F     ###    OO###O$XF            OO   OOOO        AAAAOO   F        T  B   OO   O   *       B  KOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 29:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOOOO  OOO   XXXXXXXXOOO TT &OO   XXXXXXQXOO  TT       XXXXXXXXOOOOTT OOO   OOOSOOOOOOOOOOOOOO          *OO?   ^F^F           OOOOOOOOOO   OOOAOOOOOO     *O            OO     O  ###        OO   OO   ##W    T   OOO      O#J#O       OO* O )  O###O   !   OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 30:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO   @  O   O        OO      X   ^     !  OO *    X   O        OOOOOOOOO   O        OODDDDDDO   OOOOBBOOOOO  *   ^   9        OO      ^   9        OOUUUUUUO   OOOOOO(XOOOOOOOOOOT  O   O####OOXXX   0   V   O####OO$KX   0   O * O####OOXXX    O?O TTTO####OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 31:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO     B            OOO  *     A@A    * O OO  BBB    ^    OOO  OO                   OO X$                OO $X        99OOOFOOOO   O000O   9!O    TOO   O   O    OVV  VVOO   Z K C    OV?VVVVOO   O   O B  OVVTTV*OO   OOAOO    OOOOOOOOOR   *            *LOOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 32:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOOT###   5##BV1    $%OO####   ###BV     X$OO##T#   ###MV       OO##6#   6##BV2     MOO##5#   5##BV1      OO##T#    #.BV       OOT       #WBV   O   OO       6##BV2  O   OO?      5##BV1  O   OO####   ##TBV   O  !OO####   ###BV   OOOOOO#M##   6##BV2      OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 33:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO?    TO   #*O  B*# OOF     ^    #O   $  OOTF    O     ^      OOOOOOOOOOOOOOOOO^^OOOOT   ^        _     OOV   O   *    O   $ OO*V  OUUUUUUUUO   T OOOO^^OOOOOOOOOOOOOOOOO     O     O       OO     ^     ^   999 OO000000     O   9!9 OO TKT 0  @  O   999*OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 34:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO                   OO  CZ     T   M  ,  OO         A     A   OO        COZ    S   OO 555    +++        OO  !    A+?+A       OO 666   S+++S       OO        +++    C   OO        COZ    S   OO   SZ    S         OO                K  OO                   OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 35:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO* O?              *OOO  O     *   T  666OO@O O            OOOOO O O   ######   DDOOO       ######    *LOO_      ######   UUOOO                OOOOO           99999   OO C    OR LO   000  OOTC    OR LO   0!0  OOTC  00OR LOV  000  OOTC  0KORMLO*V     @OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 36:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO          O5 ! 5O *OO   VVV    4000003FFOO   VKV    4000003  OO   VVV             OO####MSSSSS   )    TOO               *  TOR             T     OR          O        OO   OOO8 7O*  4   3 OO    T*O+O T  4   3 OOOOSOOO   OOOO99@999OO?    )    ^MO  *   OOOOAOOOOOOOOOOOOOOOOO---------------------";
		case 37:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOZ  _             O KOZ         OOSO   O  OZ         T  O   OFFOZ  OOOOOO####O      OZ  O   *O#W##OTT    OZ  O    OOOOOOOOOOOOOZ  OBB   ! OT    XXXOZ  OEB  O  O     XQXOZ  OOOOOO  O  O  XX$OZ          O  OOOOOOOZ             T     OZ  _       *       ?OOOOOOOOOOOOOOOOOOOOOO---------------------";
		case 38:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO  & TOR  ?  LOT0*0 OO      O*   *O  000 OO@      O   O       OR######  O O        OR######  O O   VVV  OR######  O O   V!V  OR######  O O   VVV  OR######  O O        OR#W#W##  O O555555  OR######             OR######      T      OR######M          %%OOUUUUUUOOOOOOOOOOOOOO---------------------";
		case 39:
			return "---------------------OOOOOOOOOOOOOOOOOOOOOO? >                LOOOOOOOOOOOOOOOOU   OODDDDO*  O$    @O   OO    OOO       O*   OO @  OOO       OO !$OO    0      O   O   OO    0 .    OO  O   OO    0      DOO*O#W#OO####OOO     LOOO   OO####OOOOT          OO##W#OOOOO          OO#J##OOOOOOR        OOOOOOOOOOOOOOOOOOUUUO---------------------";
		case 40:
			return "---------------------OO55555555555555555OOO*                  O8 !               @ 78  TXXXXXX%XXQXXXX  78  X0000000000000X, 78  X0FFF#VVV#FFF0X  78  X0F&F#BYB#F^F0X  78  X0F^F#BEB#F(F0X  78  X0FFF#VVV#FFF0X  78  X0000000000000X  78  TXXXXXX%XXXXXXM  78 ?             <   7O*                 *OOO66666666666666666OO---------------------";
		}

		return string.Empty;
	}



}
