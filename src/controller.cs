/*
 * Runs a tile board. It builds a boardSize by boardSize grid in which each cell holds a front tile
 * named by its index and a twin named by the index plus b, frames the grid with the camera, and
 * lets the player drag out a rectangle with the mouse. On release, a rectangle of at least six
 * tiles that CheckSym reports as symmetrical in either mode has its front and twin tiles
 * exchanged, and its symmetry lines are drawn. Tiles are located by name throughout with
 * GameObject.Find.
 */
using UnityEngine;

public class controller : MonoBehaviour {
	public GameObject piece;
	public GameObject pieces;
	public int boardSize;
	public Material[] mats;
	
	public GameObject highlightObj;
	public GameObject highlight;
	public float highlightDist;
	
	public Camera theCamera;
	public float cameraDistance;
	
	public int startBlock;
	public int endBlock;
	
	public Vector2 startMousePos;
	GameObject tempGO, tempGO2;
	
	public Vector2 switchTimes;
	
	public float cameraSpacing;
	
	public Rect lastCameraRect;
	
	Camera myCamera;
	
	public GameObject lineholder;
	
	public float lineTime1;
	public float lineTime2;
	public float pauseTime;
	public Material[] lineMats;
	
	public float lineThickness;
	
	public float pointScale;
	
	public float halfPointScale;
	
	void Start () {
	
		Color tempColor = mats[0].color;
		// If a key was never saved, GetFloat returns its default, so that channel keeps the tile
		// material's own value until the picker stores one.
		tempColor.r = PlayerPrefs.GetFloat("Color1r", tempColor.r);
		tempColor.g = PlayerPrefs.GetFloat("Color1g", tempColor.g);
		tempColor.b = PlayerPrefs.GetFloat("Color1b", tempColor.b);
		mats[0].color = tempColor;
		
		tempColor = mats[1].color;
		tempColor.r = PlayerPrefs.GetFloat("Color2r", tempColor.r);
		tempColor.g = PlayerPrefs.GetFloat("Color2g", tempColor.g);
		tempColor.b = PlayerPrefs.GetFloat("Color2b", tempColor.b);
		mats[1].color = tempColor;
		
		createBlocks();
		centerCamera();
		resetMouseVariables();
		
		setUpLines();
		
		
		
		// Half a dot's size, taken from the first line only; getPointByNumber uses it to keep edge
		// dots inside the selection.
		halfPointScale = (lineholder.transform.GetChild(0).GetComponent<dotLine>().dotScale/2);
	}
	
	void setUpLines(){
		for (int i = 0; i < lineholder.transform.childCount; i++)
			lineholder.transform.GetChild(i).GetComponent<dotLine>().setUp(lineTime1, lineTime2, pauseTime, lineThickness, pointScale);
	}
	
	void resetMouseVariables(){
		// -1 means no tile; getAreaOfFigure and the release branch test for it.
		startBlock = -1;
		endBlock = -1;
	}
	
	void centerCamera(){
	
		float curPosX = (boardSize/2.0f) -.5f;
		Vector3 tempPosition = transform.position;
		tempPosition.x = (curPosX);
		transform.position = tempPosition;
		
		float curPosY = -((boardSize/2.0f) -.5f);
		tempPosition = transform.position;
		tempPosition.y = (curPosY);
		transform.position = tempPosition;
		
		
		cameraDistance = -transform.position.z;
		
		
		
		setFOVOrtho();
			
	}
	
	void setFOV(){
	
		myCamera = transform.GetComponent<Camera>();
			
		// (boardSize+1)/2 plus cameraSpacing sets the half-height seen at cameraDistance; in
		// portrait it is divided by the aspect so that the board's width fits instead.
		if (myCamera.aspect >= 1)
			myCamera.fieldOfView = Mathf.Atan(((boardSize+1)/2.0f + cameraSpacing)/(cameraDistance)) * Mathf.Rad2Deg * 2;
		else
			myCamera.fieldOfView = Mathf.Atan(((boardSize+1)/2.0f + cameraSpacing)/((myCamera.aspect))/(cameraDistance)) * Mathf.Rad2Deg * 2;
			
		lastCameraRect = myCamera.pixelRect;
	}
	
	void setFOVOrtho(){
		myCamera = transform.GetComponent<Camera>();
			
		// orthographicSize is half the visible height: boardSize 8 and cameraSpacing 1 give 5, and
		// at aspect 0.5 it becomes 10 so that the width fits.
		if (myCamera.aspect >= 1)
			myCamera.orthographicSize = (boardSize+cameraSpacing*2)/2.0f;
		else
			myCamera.orthographicSize = (boardSize+cameraSpacing*2)/(myCamera.aspect)/2.0f;
			
	}
	
	void createBlocks(){
	
		Vector3 currentPosition =Vector3.zero;
	
		int blocksCreated = 0;
	
		for (int i =0; i < boardSize * boardSize; i++){
		
			// Integer division gives the row: with boardSize 8, i = 10 lands at (2, -1).
			currentPosition = new Vector3(i%boardSize, -i/boardSize, 0);
			
			Instantiate(piece, currentPosition, piece.transform.rotation);
			// The clone is found by its default name and renamed at once, so the next Find of that
			// name reaches the next clone, not this one.
			tempGO = GameObject.Find(piece.transform.name+"(Clone)");
			tempGO.transform.name = ""+blocksCreated;
			
			tempGO.GetComponent<Renderer>().material = mats[Random.Range(0,mats.Length)];
			
			tempGO.GetComponent<spinCube>().setCube(switchTimes.x,1);
			
			tempGO.transform.parent = pieces.transform;
			
			Instantiate(piece, currentPosition, piece.transform.rotation);
			tempGO2 = GameObject.Find(piece.transform.name+"(Clone)");
			// The twin shares the cell, starts on mats[0] and spins the other way; switchPieces
			// exchanges names to bring it forward.
			tempGO2.transform.name = ""+blocksCreated+"b";
			
			tempGO2.GetComponent<Renderer>().material = mats[0];
			tempGO2.GetComponent<spinCube>().setCube(switchTimes.x,-1);
			
			tempGO2.transform.parent = pieces.transform;
			
			
			blocksCreated++;
		}
	}
	
	
	void Update () {
			
		if (Input.GetMouseButtonDown(0)){
			startMousePos = Input.mousePosition;
			startBlock = getBlock(startMousePos);
			
			
			if (startBlock != -1){
				Vector3 pos = new Vector3(startBlock%boardSize, -(startBlock/boardSize), -highlightDist);
				Instantiate(highlightObj, pos, highlightObj.transform.rotation);
				highlight = GameObject.Find(highlightObj.transform.name+"(Clone)");
			}
			
		}
		
		if (Input.GetMouseButton(0)){
			
			// endBlock keeps the last on-board tile, so dragging off the board keeps the
			// selection.
			if (getBlock(Input.mousePosition) != -1)
				endBlock = getBlock(Input.mousePosition);
			

			
			if (startBlock != -1 && endBlock != -1 && getBlock(Input.mousePosition) != -1){
				
				Vector3 tempScale = highlight.transform.localScale;
				tempScale.x = getCurrentWidth();
				highlight.transform.localScale = tempScale;
				
				tempScale = highlight.transform.localScale;
				tempScale.y = getCurrentHeight();
				highlight.transform.localScale = tempScale;
				
				GameObject go1 = GameObject.Find(""+startBlock);
				GameObject go2 = GameObject.Find(""+endBlock);
				
				float tempX = (go1.transform.position.x + go2.transform.position.x)/2;
				Vector3 tempPosition = highlight.transform.position;
				tempPosition.x = tempX;
				highlight.transform.position = tempPosition;
				
				float tempY = (go1.transform.position.y + go2.transform.position.y)/2;
				tempPosition = highlight.transform.position;
				tempPosition.y = tempY;
				highlight.transform.position = tempPosition;
			}
			
		}
		
		if (Input.GetMouseButtonUp(0) && startBlock != -1){
			
			
			if (getBlock(Input.mousePosition) != -1)
				endBlock = getBlock(Input.mousePosition);
			
			bool invSym = transform.GetComponent<CheckSym>().isSymetrical(true, startBlock, endBlock, boardSize);
			bool sym = transform.GetComponent<CheckSym>().isSymetrical(false, startBlock, endBlock, boardSize);
				
			// A 2x3 selection passes with an area of 6 and a 2x2 one fails with 4; the -1 returned
			// for an unset corner fails too.
			if (getAreaOfFigure() >= 6){
				if (sym || invSym){
					switchPieces();
					
					drawLines();
				}
			}
			
			Destroy(highlight);
			
			resetMouseVariables();
		}
		
		
	}
	
	void drawLines(){
		// Pairs of point numbers in getPointByNumber's 3x3 layout (0 1 2 top row, 3 4 5 middle, 6
		// 7 8 bottom): (4,4) the centre, (1,7) the vertical midline, (3,5) the horizontal midline,
		// (0,8) and (2,6) the diagonals; lineholder child i uses pair i.
		int[] findArray = new int[10];
		findArray[0] = 4;
		findArray[1] = 4;
		
		findArray[2] = 1;
		findArray[3] = 7;
		
		findArray[4] = 3;
		findArray[5] = 5;
		
		findArray[6] = 0;
		findArray[7] = 8;
		
		findArray[8] = 2;
		findArray[9] = 6;
		
		int colorCounter = 0;
		
		for (int i = 0; i < lineholder.transform.childCount; i++){
			if (transform.GetComponent<CheckSym>().symetrical[i] || transform.GetComponent<CheckSym>().inverseSymetrical[i]){
				
				colorCounter = 0;
				
				// Plain symmetry uses lineMats[1]; a line with only inverse symmetry uses
				// lineMats[0].
				if (transform.GetComponent<CheckSym>().symetrical[i])
					colorCounter = 1;
				
				lineholder.transform.GetChild(i).GetComponent<dotLine>().activate(getPointByNumber(findArray[i*2]), getPointByNumber(findArray[i*2+1]), lineMats[colorCounter]);
			}
		}
		
	}
	
	Vector3 getPointByNumber(int num){
		
		// Called after switchPieces, so startBlock is the top-left tile, and width and height are
		// the offsets in tiles to the far column and row; z moves 1.505 towards the camera.
		Vector3 startPos = GameObject.Find(""+startBlock).transform.position;
		startPos.z -= 1.505f;
		
		float width = getCurrentWidth()-1;
		float height = getCurrentHeight()-1;


		
		
		if (num == 0){
			// Edge points sit half a tile from the tile centre, less halfPointScale, so the dot
			// lies inside the edge; with dotScale 0.2, point 0 is 0.4 left and 0.4 up.
			startPos.x -= (0.5f - halfPointScale); 	  startPos.y += (0.5f - halfPointScale); 
			return startPos;
		}
		
		
		if (num == 1){
			startPos.x += width/2; 		startPos.y += (0.5f - halfPointScale);
			return startPos;
		}
		
		
		
		if (num == 2){
			startPos.x += (width+0.5f - halfPointScale);	startPos.y += (0.5f - halfPointScale);
			return startPos;
		}
		
		
		if (num == 3){
			startPos.x -= (0.5f - halfPointScale);	  		startPos.y -= height/2;
			return startPos;
		}
		
		if (num == 4){
			startPos.x += width/2;   startPos.y -= height/2;
			return startPos;
		}
		
		if (num == 5){
			startPos.x += (width+0.5f - halfPointScale);	startPos.y -= height/2;
			return startPos;
		}
		
		
		if (num == 6){
			startPos.x -= (0.5f - halfPointScale); 	    startPos.y -= (height+0.5f - halfPointScale);
			return startPos;
		}
		
		if (num == 7){
			startPos.x += width/2;  startPos.y -= (height+0.5f - halfPointScale);
			return startPos;
		}
		
		
		if (num == 8){
			startPos.x += (width+0.5f - halfPointScale);	startPos.y -= (height+0.5f - halfPointScale);
			return startPos;
		}
		
		
		return Vector3.zero;
	}
	
	void switchPieces(){
		
		// These cases reorder the corners so that startBlock is top-left and endBlock
		// bottom-right. Here start comes later and is not left of end, so a swap is enough: on a
		// board of 8, start 19 and end 2 become 2 and 19.
		if (startBlock > endBlock && startBlock%boardSize >= endBlock%boardSize){
			
			int tempNum = startBlock;
			startBlock = endBlock;
			endBlock = tempNum;
			
		}
		
		
		// Start top-right, end bottom-left: both shift by the column gap, so 5 and 18 become 2 and
		// 21.
		if (endBlock > startBlock && startBlock%boardSize > endBlock%boardSize){
			
			int helperNum = startBlock%boardSize - endBlock%boardSize;
			
			startBlock -= helperNum;
			endBlock += helperNum;
		}
		
		// Start bottom-left, end top-right: swap, then shift, so 16 and 3 become 0 and 19.
		if (startBlock > endBlock && startBlock%boardSize < endBlock%boardSize){
			
			int tempNum = startBlock;
			startBlock = endBlock;
			endBlock = tempNum;
			
			int helperNum = startBlock%boardSize - endBlock%boardSize;
			
			startBlock -= helperNum;
			endBlock += helperNum;
			
		}
		
		int currentTempBlock = 0;
		

		for (int height = 0; height < getCurrentHeight(); height+=1){
		
			for (int width = 0; width < getCurrentWidth(); width+=1){
			
				currentTempBlock = startBlock + width + height*boardSize;
				
				
				
				// Both tiles are found before either is renamed, because the renames exchange
				// their names.
				tempGO = GameObject.Find(""+currentTempBlock);
				
				
				
				tempGO2 = GameObject.Find(""+currentTempBlock+"b");
				
				tempGO.transform.name = ""+currentTempBlock+"b";
				tempGO2.transform.name = ""+currentTempBlock;
				
				// The twin coming forward gets a fresh random material, and the pair spin in
				// opposite directions over switchTimes.y.
				tempGO2.GetComponent<Renderer>().material = mats[Random.Range(0,mats.Length)];
				
				tempGO.GetComponent<spinCube>().setCube(switchTimes.y,-1);
				tempGO2.GetComponent<spinCube>().setCube(switchTimes.y,1);
			
			
			
			}//end of for loop width
		}//end of for loop height

	}
	
	
	int getAreaOfFigure(){
		if (startBlock != -1 && endBlock != -1){
			return getCurrentWidth() * getCurrentHeight();
			
		}
		
		return -1;
	}
	
	
	
	int getCurrentWidth(){
		// Inclusive counts: start 2 and end 21 on a board of 8 give width 4 and height 3.
		return Mathf.Abs(endBlock%boardSize - startBlock%boardSize) + 1;
	}
	
	int getCurrentHeight(){
		return Mathf.Abs(endBlock/boardSize - startBlock/boardSize) + 1;
		
	}
	
	int getBlock(Vector2 mPos){
		
		Vector3 newPoint = theCamera.ScreenToWorldPoint(new Vector3(mPos.x, mPos.y, cameraDistance));
		
		// Tile centres are at integers, so adding half a tile maps each tile's area onto a
		// whole-number cell before flooring.
		newPoint.x += 0.5f;
		newPoint.y -= 0.5f;
		
		newPoint.y *= -1;
		
		int tempXNum = Mathf.FloorToInt(newPoint.x);
		int tempYNum = Mathf.FloorToInt(newPoint.y);
		
		// Board 8, world point (2.3, -1.2): x 2.8 floors to 2, y -1.7 negated floors to 1, so tile
		// 10.
		int tempInt = tempXNum + boardSize*tempYNum;
		
		// The per-axis checks stop a point past the right edge from wrapping into the next row,
		// since column 8 of row 0 would otherwise read as tile 8.
		if (tempInt < boardSize*boardSize && tempInt >= 0 && (tempXNum > -1 && tempXNum < boardSize && tempYNum > -1 && tempYNum < boardSize))
			return tempInt;
		else
			return -1;
	}
}
