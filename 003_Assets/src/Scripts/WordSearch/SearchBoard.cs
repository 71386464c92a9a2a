/*
 * Builds an 11 by 11 grid of letter tiles, hides words in it and turns mouse drags into a selected
 * word. Tiles are stored row-major, index = row * 11 + col, and every method addresses them that
 * way. A game is set up with ClearBoard, then PlaceWordInGrid for each word, then FillEmpties.
 * During play FixedUpdate routes the mouse to TouchBegin, TouchMove and TouchEnd, which share the
 * start, end and previous indices and m_selectedWord. TouchEnd raises the release event, and its
 * listener answers with HighlightSelectedWord or ClearSelectedWord, which read those same fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace WordGames
{
	public class SearchBoard : MonoBehaviour 
	{
		private const int NO_SELECTED_INDEX = -1;
		
		public const int TILE_SIZE = 64;
		public const int TILE_SPACING = 0;
		public const int TILE_COLS = 11;
		public const int TILE_ROWS = 11;
		
		public const int SEARCH_BOARD_SIZE = TILE_COLS * TILE_ROWS;
		private const float BOARD_WIDTH = TILE_COLS * TILE_SIZE;
		private const float BOARD_HEIGHT = TILE_ROWS * TILE_SIZE;
		
		// prefabs
		public LetterTile m_tilePrefab = null;
		
		// private vars
		private bool m_isTouching = false;
		private bool m_isDisabled = false;
		
		private List<LetterTile> m_boardTiles = null;
		private int m_startingIndex = 0;
		private int m_endingIndex = 0;
		private int m_prevIndex = 0;
		private string m_selectedWord = null;
		
		/// <summary>
		/// Each row is a step {dx, dy}, and a dy of 1 moves one row down. Rows 0 to 3 go right,
		/// down, down-right and up-right, and rows 4 to 7 are their reverses.
		/// </summary>
		private readonly int[,] m_direction = new int[,]
		{
			{1,0},
			{0,1},
			{1,1},
			{1,-1},
			{-1,0},
			{0,-1},
			{-1,-1},
			{-1,1},
		};
		
		#region monobehaviours
		void Awake()
		{
			m_isDisabled = false;
			m_isTouching = false;
			m_boardTiles = new List<LetterTile>();

			Vector3 tileScale = Vector3.one;

			// create all tiles
			for (int row = 0; row < TILE_ROWS; ++row)
			{
				for(int col = 0; col < TILE_COLS; ++col)
				{
					// For example, row 2, col 3 gives index 25 at local position (192, -128), with
					// rows growing downward.
					int index = row * TILE_COLS + col;
					
					// positions are as follows
					// (0,0) (1,0) (2,0)
					// (0,1) (1,1) (2,1)
					// (0,2) (1,2) (2,2)
					Vector2 position = new Vector2(col * (TILE_SIZE), -row * (TILE_SIZE));
					
					// create the tile
					LetterTile tmpTile = (LetterTile)Instantiate(m_tilePrefab);
					NGUITools.SetActive(tmpTile.gameObject, true);
					tmpTile.name = "Tile_" + index;
					tmpTile.SetKeyByLetter('a');
					tileScale = tmpTile.transform.localScale;
					tmpTile.transform.parent = transform;
					tmpTile.transform.localScale = tileScale * 0.93f;
					tmpTile.transform.localPosition = position;
					
					m_boardTiles.Add(tmpTile);
				}
			}

			m_selectedWord = string.Empty;
		}
		
		public void FixedUpdate()
		{
			// The first physics step with the button held tries to begin a selection, later steps
			// extend it, and release ends it. TouchEnd runs only if TouchBegin found a tile,
			// because only that sets m_isTouching.
			if (Input.GetMouseButton(0))
			{
				if (m_isTouching == false) {
					TouchBegin();
				} else { 
					TouchMove();
				}
			}
			else if (m_isTouching)
			{
                TouchEnd();
			}
		}
		#endregion
		
		#region public
		/// <summary>
		/// This must run before word placement, so that placement meets only letters of the new
		/// game.
		/// </summary>
		public void ClearBoard()
		{
			for(int i=0;i<SEARCH_BOARD_SIZE;++i)
			{
				m_boardTiles[i].SetEmpty();
				m_boardTiles[i].Reset();
			}
			m_selectedWord = string.Empty;
			m_startingIndex = NO_SELECTED_INDEX;
			m_endingIndex = NO_SELECTED_INDEX;
			m_prevIndex = NO_SELECTED_INDEX;
		}
		
		public void SetDisabled(bool isDiabled)
		{
			m_isDisabled = isDiabled;
		}
		/// <summary>
		/// Random.Range with int arguments excludes the upper bound, so the letter indices run from
		/// 0 to 25.
		/// </summary>
		public void FillEmpties()
		{	
			for(int i=0;i<SEARCH_BOARD_SIZE;++i)
			{
				if(m_boardTiles[i].IsEmpty()) 
				{
					m_boardTiles[i].SetKeyByIndex(UnityEngine.Random.Range(0,26));
				}
			}
		}
		
		// direction is as follows
		//\
		//|\
		//|_\
		public bool PlaceWordInGrid(string word)
		{
			// Starts at a random direction, row and column and wraps each through all its values
			// with modulo, so every cell is tried in all eight directions before it returns false.
			// The start direction is drawn from 0 to 6, yet the wrap still reaches 7.
			int direction, directionEnd;
			direction = directionEnd = UnityEngine.Random.Range(0,7);
			do
			{
				int yStart, yEnd;
				yStart = yEnd = UnityEngine.Random.Range(0,TILE_ROWS);
				do
				{
					int xStart, xEnd;
					xStart = xEnd = UnityEngine.Random.Range(0,TILE_COLS);
					do 
					{
						if (TryPlacement(xStart, yStart, direction,word))
						{
							return true;
						}
						xStart = (xStart + 1) % TILE_COLS;
					}
					while (xStart != xEnd);
					yStart = (yStart + 1) % TILE_ROWS;
				}
				while(yStart != yEnd);
				direction = (direction + 1) % 8;
			}
			while (direction != directionEnd);
			return false;
		}
		#endregion

		#region private
		/// <summary>
		/// Rejects runs that would leave the grid, then checks every cell before writing any, so a
		/// failed try leaves the board unchanged. A 5-letter word going right needs xStart + 5
		/// &lt;= 11, so xStart 7 fails.
		/// </summary>
		private bool TryPlacement(int xStart, int yStart, int dir, string word)
		{
			if(m_direction[dir,0] == 1 && word.Length + xStart > TILE_COLS)
			{
				return false;
			}
			if(m_direction[dir,0] == -1 && word.Length-1 > xStart)
			{
				return false;
			}
			if(m_direction[dir,1] == 1 && word.Length + yStart > TILE_ROWS)
			{
				return false;
			}
			if(m_direction[dir,1] == -1 && word.Length-1 > yStart)
			{
				return false;
			}
			
			LetterTile tmpTile;
			int xPos = xStart;
			int yPos = yStart;
			int i;
			
			//check if placement is valid
			for (i = 0; i < word.Length; i++)
			{
				tmpTile = m_boardTiles[xPos + (TILE_COLS * yPos)];
				// An occupied cell passes only when its letter matches, so words can cross on
				// shared letters.
				if(!tmpTile.IsEmpty() && tmpTile.GetLetter().ToCharArray()[0] != word.ToCharArray()[i])
				{
					return false;
				}
				xPos += m_direction[dir,0];
				yPos += m_direction[dir,1]; 
			}
			xPos = xStart;
			yPos = yStart;
			for (i = 0; i < word.Length; i++)
			{
				m_boardTiles[xPos + (TILE_COLS * yPos)].SetKeyByLetter(word.ToCharArray()[i]);
				xPos += m_direction[dir,0];
				yPos += m_direction[dir,1];
			}
			return true;
		}
		
		/// <summary>
		/// Casts the mouse ray onto the plane through the board and scales the hit by half the UI
		/// root's manual height. It returns the point relative to the board, with y flipped so it
		/// grows downward. With no hit it returns (0, 0), which maps to no tile.
		/// </summary>
		Vector2 GetTouchPoint()
		{
			Vector3 clickPoint = Vector3.zero;
        
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			Plane placementPlane = new Plane(Vector3.forward, transform.position);
			
			float distanceToPlane;
			if(placementPlane.Raycast(ray, out distanceToPlane))
			{
		        	UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
				Vector3 pos = ray.GetPoint(distanceToPlane) * (uiRoot.manualHeight * 0.5f);
				clickPoint = transform.InverseTransformDirection(pos - transform.localPosition);
                clickPoint.y = -clickPoint.y;
            }
            print(clickPoint);
            return clickPoint;
		}
		
		/// <summary>
		/// Starts a selection only on a tile, pointing all three indices at it so that TouchMove
		/// measures from it.
		/// </summary>
		private void TouchBegin()
		{
			if(m_isDisabled) 
			{
				return;
			}

			Vector2 holder = GetTouchPoint();
		
			int i = GetBoardIndexFromPoint(holder);
			
			if(i != NO_SELECTED_INDEX)
			{				
				m_isTouching = true;
			
				m_startingIndex = i;
				m_endingIndex = m_startingIndex;
				m_prevIndex = m_startingIndex;
	
				m_selectedWord = string.Empty;
			}
		}
		
		private void TouchMove()
		{
			if(m_isDisabled)
			{
				return;
			}
			
			if(m_startingIndex > m_boardTiles.Count)
			{
				return;
			}
		
			Vector2 holder = GetTouchPoint();
			
			int index = GetBoardIndexFromPoint(holder);
			
			if(index == NO_SELECTED_INDEX)
			{
                return;
			}
			
			// This is the start tile's centre in the touch point's units; for example, index 12
			// (row 1, col 1) gives (96, 96).
			Vector2 startPos = new Vector2(0.0f, 0.0f);
			startPos.x = (m_startingIndex % TILE_COLS) * TILE_SIZE + (TILE_SIZE * 0.5f);
			startPos.y = Mathf.FloorToInt((m_startingIndex / TILE_COLS)) * TILE_SIZE + (TILE_SIZE * 0.5f);
			
			float theta = 90.0f;
			
			float diffx = holder.x - startPos.x;
            float diffy = holder.y - startPos.y;

            // Movement within 10 units of that centre changes nothing.
            if (Mathf.Abs(diffx) < 10 && Mathf.Abs(diffy) < 10)
            {
                return;
            }

            // The angle to the actual finger is folded into 0 to 90 degrees, and a diffx of 0
            // leaves 90, which counts as vertical. The run itself is then measured between tile
            // centres.
            if (diffx != 0)
            {
                theta = Mathf.Atan(diffy / diffx) * 180 / Mathf.PI;
                theta = Mathf.Abs(theta);
            }

			Vector2 endPos = new Vector2(0.0f, 0.0f);
			endPos.x = (index % TILE_COLS) * TILE_SIZE + (TILE_SIZE * 0.5f);
			endPos.y = Mathf.FloorToInt((index / TILE_COLS)) * TILE_SIZE + (TILE_SIZE * 0.5f);
			
			diffx = endPos.x - startPos.x;
			diffy = endPos.y - startPos.y;

			for(int i = 0; i < m_boardTiles.Count; ++i)
			{
				m_boardTiles[i].SetRed(false);
			}
			
			m_selectedWord = string.Empty;
			
			LetterTile tmpTile;
			int count = 0;
			// Adding half a tile before flooring rounds to the nearest column, so a tile three
			// columns right gives floor((192 + 32) / 64) = 3. Letters are read left to right, so a
			// leftward drag yields the word reversed.
			if(theta <= 27.5f) //horizontal
			{
				m_endingIndex = m_startingIndex + Mathf.FloorToInt((diffx + (TILE_SIZE * 0.5f)) / TILE_SIZE);
				int startx = Mathf.Min((m_startingIndex % TILE_COLS), (m_endingIndex % TILE_COLS)); 
				int starty = Mathf.FloorToInt((m_startingIndex / TILE_COLS));
				count = Mathf.Abs((m_startingIndex % TILE_COLS) - (m_endingIndex % TILE_COLS));
				for(int n=0;n<=count;++n)
				{
					tmpTile = m_boardTiles[starty*TILE_COLS + startx+n];
					tmpTile.SetRed(true);
					m_selectedWord += tmpTile.GetLetter();
				}
			}
			else if(theta >= 62.5f) 
			{
				m_endingIndex = m_startingIndex + (Mathf.FloorToInt((diffy + (TILE_SIZE * 0.5f)) / TILE_SIZE) * TILE_COLS);
				int startx = (m_startingIndex % TILE_COLS); 
				int starty = Mathf.Min(Mathf.FloorToInt((m_startingIndex / TILE_COLS)), Mathf.FloorToInt((m_endingIndex / TILE_COLS)));
				count = Mathf.Abs(Mathf.FloorToInt((m_startingIndex / TILE_COLS)) - Mathf.FloorToInt((m_endingIndex / TILE_COLS)));
				for(int n=0;n<=count;++n)
				{
					tmpTile = m_boardTiles[(starty+n)*TILE_COLS + startx];
					tmpTile.SetRed(true);
					m_selectedWord += tmpTile.GetLetter();
				}
			}
			else if(theta > 27.5f && theta < 62.5f) 
			{
				// The shorter offset sets the diagonal length, which keeps the run at 45 degrees
				// when the finger's tile is off the diagonal. The end cell is clamped to the grid.
				float min = Mathf.Min(Mathf.Abs(diffx), Mathf.Abs(diffy));
				diffx = min * Mathf.Sign(diffx);
				diffy = min * Mathf.Sign(diffy);
				count = Mathf.Abs(Mathf.FloorToInt(diffx / TILE_SIZE));
				int x = (int)((m_startingIndex % TILE_COLS) + count * Mathf.Sign(diffx));
				x = (x < 0) ? 0 : x;
				x = (x >= TILE_COLS) ? (TILE_COLS-1) : x;
				int y = (int)(Mathf.FloorToInt((m_startingIndex / TILE_COLS)) + count * Mathf.Sign(diffy));
				y = (y < 0) ? 0 : y;
				y = (y >= TILE_ROWS) ? (TILE_ROWS-1) : y;
				
				m_endingIndex = y * TILE_COLS + x;
				int startx = Mathf.Min((m_startingIndex % TILE_COLS), (m_endingIndex % TILE_COLS)); 
				int starty = Mathf.Min(Mathf.FloorToInt((m_startingIndex / TILE_COLS)), Mathf.FloorToInt((m_endingIndex / TILE_COLS)));
				
				// With equal signs the run goes down-right from the top-left cell, otherwise
				// up-right from the bottom-left cell, so letters again read left to right.
				if(Mathf.Sign(diffx) == Mathf.Sign(diffy))
				{
					for(int n=0;n<=count;++n)
					{
						int nCellToHighlight = (starty+n)*TILE_COLS + startx+n;
						if(nCellToHighlight >= SEARCH_BOARD_SIZE)
						{
							break;
						}
						tmpTile = m_boardTiles[nCellToHighlight];
						tmpTile.SetRed(true);
						m_selectedWord += tmpTile.GetLetter();
					}
				}
				else
				{
					for(int n=0;n<=count;++n)
					{
						int nCellToHighlight = (starty+count-n)*TILE_COLS + startx+n;
						if(nCellToHighlight >= SEARCH_BOARD_SIZE)
						{
							break;
						}
						tmpTile = m_boardTiles[nCellToHighlight];
						tmpTile.SetRed(true);
						m_selectedWord += tmpTile.GetLetter();
					}
				}
				
			}
			
			// The click plays only when the end tile changes and both sound settings read On.
			if(m_endingIndex != m_prevIndex ) 
			{
				m_prevIndex = m_endingIndex;
				
				bool doPlaySFX = PlayerPrefs.GetString("settingsSFX").Equals("On") 
					&& PlayerPrefs.GetString("settingsSound").Equals("On");
				if(doPlaySFX)
				{					
					AudioManager.PlaySFX(AudioManager.SFX_WS_CLICK);
				}
			}
		}
		
		/// <summary>
		/// m_isTouching is cleared even when the board is disabled, so the next press starts
		/// afresh.
		/// </summary>
		private void TouchEnd()
		{
		    m_isTouching = false;
			
			if(m_isDisabled)
			{
				return;
			}
			
			GameEventManager.TriggerSearchBoardRelease(m_selectedWord);
            Debug.Log(m_selectedWord);
        }
		
		/// <summary>
		/// Walks from the start and end indices for as many cells as the word has letters, and
		/// diagonals always go left to right. For example, a start at row 5, col 2 and an end at
		/// row 2, col 5 give indices 57, 47, 37 and 27.
		/// </summary>
		public void HighlightSelectedWord()
		{
			int startRow = Mathf.FloorToInt((m_startingIndex  / TILE_COLS)); 
			int startCol = (m_startingIndex % TILE_COLS);
			int endRow = Mathf.FloorToInt((m_endingIndex / TILE_COLS));
			int endCol = (m_endingIndex % TILE_COLS);
			LetterTile tmpTile;
			if(startCol == endCol)
			{
				int startIndex = Mathf.Min(this.m_startingIndex, this.m_endingIndex);
				for(int n=0;n<m_selectedWord.Length;++n)
				{
					int pos = startIndex + n*TILE_COLS;
					tmpTile = m_boardTiles[pos];
					tmpTile.SetGreen();
				}
			}
			else if(startRow == endRow)
			{
				int startIndex = Mathf.Min(this.m_startingIndex, this.m_endingIndex);
				for(int n=0;n<m_selectedWord.Length;++n)
				{
					int pos = startIndex + n;
					tmpTile = m_boardTiles[pos];
					tmpTile.SetGreen();
				}
			}
			else if(startCol < endCol)
			{
				if(startRow < endRow)
				{
					//increase x increase y, cols diff + rows diff
					for(int n=0;n<m_selectedWord.Length;++n)
					{
						int pos = startCol + n + (startRow * TILE_COLS) + n*TILE_COLS;
						tmpTile = m_boardTiles[pos];
						tmpTile.SetGreen();
					}
				}
				else
				{
					//increase x decrease y, cols diff - rows diff
					for(int n=0;n<m_selectedWord.Length;++n)
					{
						int pos = startCol + n + (startRow * TILE_COLS) - n*TILE_COLS;
						tmpTile = m_boardTiles[pos];
						tmpTile.SetGreen();
					}
				}
			}
			else
			{			
				if(startRow < endRow)
				{
					//decrease x increase y, cols diff - rows diff
					for(int n=0;n<m_selectedWord.Length;++n)
					{
						int pos = endCol + n + (endRow * TILE_COLS) - n*TILE_COLS;
						tmpTile = m_boardTiles[pos];
						tmpTile.SetGreen();
					}
				}
				else
				{
					//decrease x decrease y, cols diff + rows diff
					for(int n=0;n<m_selectedWord.Length;++n)
					{
						int pos = endCol + n + (endRow * TILE_COLS) + n*TILE_COLS;
						tmpTile = m_boardTiles[pos];
						tmpTile.SetGreen();
					}
				}
			}
		}
		
		public void ClearSelectedWord()
		{
			for(int i=0;i<m_boardTiles.Count;++i)
			{
				m_boardTiles[i].SetRed(false);
			}
		
			m_startingIndex = NO_SELECTED_INDEX;
			m_endingIndex = NO_SELECTED_INDEX;
			m_prevIndex = NO_SELECTED_INDEX;
		
		}
		
		/// <summary>
		/// The tile size is scaled by the board's local scale, and points on or past an edge give
		/// NO_SELECTED_INDEX. At scale 1, (100, 200) gives col 1 and row 3, so index 34.
		/// </summary>
		private int GetBoardIndexFromPoint(Vector2 pt)
		{
			if(pt.x > 0 && pt.x < (BOARD_WIDTH * transform.localScale.x) && pt.y > 0 && pt.y < (BOARD_HEIGHT * transform.localScale.y))
			{
				int col = Mathf.FloorToInt(pt.x / ((TILE_SIZE) * transform.localScale.x));
				int row = Mathf.FloorToInt(pt.y / ((TILE_SIZE) * transform.localScale.y));
				if (row >= TILE_ROWS)
				{
					row = TILE_ROWS - 1;
				}
				if (col >= TILE_COLS)
				{
					col = TILE_COLS - 1;
				}

				return (row * TILE_COLS) + col;
			}
		
			return NO_SELECTED_INDEX;
					
		}
		#endregion
	}
}
