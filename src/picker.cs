/*
 * Offers a drag-to-pick colour palette whose colour can be saved to one of two PlayerPrefs slots.
 * Start fills two holders with pieces over the outline that isInside accepts, tinted by setColor
 * in white and alternate mode. While the mouse is held, the token follows the pointer and setColor
 * derives its colour from distances to the rPoints, gPoints and bPoints markers. A double click
 * toggles the mode, and release saves the colour once a slot is chosen.
 */
using UnityEngine;

public class picker : MonoBehaviour {
			
		public float scale;
		public float range;
		public float instScale;
		
		public GameObject[] rPoints, gPoints, bPoints;
		public GameObject allPoints;
		
		public GameObject token;
		Renderer tokenRend;
		Vector3 tempVec;
		
		public Camera theCamera;
		public float cameraDist;
		
		public GameObject displayColorObj;
		Renderer displayColorObjRend;

		
		public GameObject toInst;
		GameObject tempGO;
		
		public GameObject colorInstHolder, colorInstHolder2;
		
		public TextMesh[] textMeshes;
		public float triBaseCase;
		
		public bool whitePallet;
		
		public float clickTime;
		float clickTimer;
		
		
		public int colorSelect;
		
		
		
		public GameObject colorDisplay;
		Renderer colorDisplayRend;
		public Material[] mats;
		
		
		void Start () {
			
			
			colorDisplayRend = colorDisplay.GetComponent<Renderer>();
			
			tokenRend = token.GetComponent<Renderer>();
			displayColorObjRend = displayColorObj.GetComponent<Renderer>();
			
			// The palette's top-left corner, where setUpPieces starts its rows.
			tempVec = new Vector3(-range, range, 0);
			
			
			// setColor reads whitePallet, so it is set before each holder is filled; it ends true
			// to match the mats[1] display.
			whitePallet = true;
			colorDisplayRend.material = mats[1];
			
			setUpPieces(colorInstHolder);
			
			whitePallet = false;
			setUpPieces(colorInstHolder2);
			whitePallet = true;
			
			Vector3 holderPosition = colorInstHolder2.transform.position;
			holderPosition.z = 1;
			colorInstHolder2.transform.position = holderPosition;
			
			// -1 means no slot is chosen, so releases save nothing until an OnGUI button sets 1 or
			// 2.
			colorSelect = -1;


		
		}
		
			
		void setUpPieces(GameObject holder){
			
			Vector3 point = tempVec;
			
			for (point.y = tempVec.y; point.y >= -range; point.y -= instScale){
				for (point.x = tempVec.x; point.x <= range; point.x += instScale){
				
					if (isInside(point)){
						tempGO = Instantiate(toInst, point, toInst.transform.rotation);
						tempGO.transform.localScale = Vector3.one * instScale;
						tempGO.transform.parent = holder.transform;
						
						// The piece takes the colour the token would show at its point in this mode.
						setColor(point);
						tempGO.GetComponent<Renderer>().material.color = tokenRend.material.color;
					}
				}
			}
		}

		
		void Update () {
		
			clickTimer -= Time.deltaTime;
		
			if (Input.GetMouseButtonDown(0)){
				// A second press while clickTimer is still positive toggles the mode; with
				// clickTime 0.3, presses 0.2 s apart count as a double click.
				if (clickTimer > 0){
					whitePallet = !whitePallet;
					
					if (whitePallet == false)
						colorDisplayRend.material = mats[0];
					else
						colorDisplayRend.material = mats[1];
				}
				
				clickTimer = clickTime;
			}
			
			if (Input.GetMouseButton(0)){
			
				token.transform.position = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cameraDist));
					
				setColor(token.transform.position);
				
				displayColorObjRend.material.color = tokenRend.material.color;
				
			}
			
			if (Input.GetMouseButtonUp(0))
				if (Input.mousePosition.y < Screen.height-100)
				if (colorSelect != -1){
					PlayerPrefs.SetFloat("Color"+colorSelect+"r", tokenRend.material.color.r);
					PlayerPrefs.SetFloat("Color"+colorSelect+"g", tokenRend.material.color.g);
					PlayerPrefs.SetFloat("Color"+colorSelect+"b", tokenRend.material.color.b);
					print ("setting color");
					PlayerPrefs.Save();
				}
		
		}
		
		
		 bool isInside(Vector2 point){
			
			// x and y are distances from the centre, read from child 2's position. With x below y,
			// the accepted area is the rectangles |px| < x, |py| < y and |px| < y, |py| < x, plus
			// the half of each corner square nearer the centre.
			float x = -allPoints.transform.GetChild(2).transform.position.x;
			float y = allPoints.transform.GetChild(2).transform.position.y;
			
			if (		((point.x > -x && point.x < x) && (point.y > -y && point.y < y))
					|| ((point.x > -y && point.x < y) && (point.y > -x && point.y < x))){
						//in the center box
						return true;
				}
			
			
			if (	( (point.x > -y && point.x < -x) || (point.x > x && point.x < y) || (point.x > x && point.x < y) || (point.x > -y && point.x < -x) )
					||((point.y > x && point.y < y) || (point.y > -y && point.y < -x) || (point.y > -y && point.y < -x) || (point.y > x && point.y < y) )){
					
					// Each branch picks the corner square holding the point, passes its top-left
					// and bottom-right corners, and names the quadrant nearest the centre as the
					// good one.
					if ( ((point.x > -y && point.x < -x) && (point.y > x && point.y < y))){
						//on the left
						return isInsideTri(new Vector2(-y,y), new Vector2(-x,x), point, 2);
					}else if ( ((point.x > x && point.x < y) && (point.y > x && point.y < y))){
						//on the right
						return isInsideTri(new Vector2(x,y), new Vector2(y,x), point, 3);
					}else if ( ((point.x > x && point.x < y) && (point.y < -x && point.y > -y))){
						//on the bottom
						return isInsideTri(new Vector2(x,-x), new Vector2(y,-y), point, 0);
					}else if ( ((point.x > -y && point.x < -x) && (point.y < -x && point.y > -y))){
						
						return isInsideTri(new Vector2(-y,-x), new Vector2(-x,-y), point, 1);
					}
					
			} 
			
			
			return false;
		}
		
		/// <summary>
		/// Splits the box from p1 (top-left) to p2 (bottom-right) at its midpoint into quadrants 0
		/// top-left, 1 top-right, 2 bottom-right and 3 bottom-left. The good quadrant lies wholly
		/// inside the diagonal through the other two corners and the opposite quadrant wholly
		/// outside it, while the two quadrants on that diagonal are searched further.
		/// </summary>
		bool isInsideTri(Vector2 p1, Vector2 p2, Vector2 point, int goodSector){
		
			int returnValue = -1;
			
			int limit = 0;
			
			while (returnValue == -1 && limit < 50){
			
				limit++;
			
			
				// Once the box is narrower than triBaseCase the point counts as inside; after 50
				// rounds without a decision it counts as outside.
				if (p2.x - p1.x < triBaseCase || p1.y - p2.y < triBaseCase){
					return true;
				}
				
				Vector2 p3 = new Vector2((p1.x+p2.x)/2,(p1.y+p2.y)/2);
				
				if (point.x >= p1.x && point.x <= p3.x && point.y <= p1.y && point.y >= p3.y){
				
					int tempReturnValue = triHelper(0, goodSector);
					
					if (tempReturnValue != -1){
						returnValue = tempReturnValue;
						break;
					}else
						p2 = p3;
				}else if (point.x >= p3.x && point.x <= p2.x && point.y <= p1.y && point.y >= p3.y){
					
					// For the box (0,1) to (1,0), good quadrant 2 and point (0.7, 0.6): top-right
					// shrinks the box to (0.5,1)-(1,0.5), bottom-left then shrinks it to
					// (0.5,0.75)-(0.75,0.5), and bottom-right then returns inside.
					int tempReturnValue = triHelper(1, goodSector);
					
					if (tempReturnValue != -1){
						returnValue = tempReturnValue;
						break;
					}else{
						p1 = new Vector2(p3.x, p1.y);
						p2 = new Vector2(p2.x, p3.y);
					}
				}else if (point.x >= p3.x && point.x <= p2.x && point.y <= p3.y && point.y >= p2.y){
					
					int tempReturnValue = triHelper(2, goodSector);
					
					if (tempReturnValue != -1){
						returnValue = tempReturnValue;
						break;
					}else
						p1 = p3;
				}else if (point.x >= p1.x && point.x <= p3.x && point.y <= p3.y && point.y >= p2.y){
					
					int tempReturnValue = triHelper(3, goodSector);
					
					if (tempReturnValue != -1){
						returnValue = tempReturnValue;
						break;
					}else{
						p1 = new Vector2(p1.x ,p3.y);
						p2 = new Vector2(p3.x, p2.y);
					}
				}
				
			}
			
			if (returnValue == 1)
				return true;
			
			return false;
		}
		
		int triHelper(int sector, int goodSector){
		
			// The quadrant opposite the good one: good 2 gives 0.
			int goodHelper = (goodSector+2)%4;
			
			if (sector == goodSector)
				return 1;
			else if (sector == goodHelper)
				return 0;
			
			return -1;
		}
		
		
		void switchAllPoints(){
			
			switchPoints(1,6);
			switchPoints(2,5);
			switchPoints(3,4);
			
		
		}
		
		void switchPoints(int num1, int num2){
		
			
			Vector3 tempPosition = allPoints.transform.GetChild(num1).transform.position;
			
			allPoints.transform.GetChild(num1).transform.position = allPoints.transform.GetChild(num2).transform.position;
			allPoints.transform.GetChild(num2).transform.position = tempPosition;
		}
		
		
		void setColor(Vector3 theVec){
		
			if (whitePallet){
				// Material.color returns a copy, so each channel is written through a whole new
				// colour that re-reads the other channels.
				tokenRend.material.color = new Vector4(highest(rPoints, theVec), tokenRend.material.color.g, tokenRend.material.color.b, tokenRend.material.color.a);
				tokenRend.material.color = new Vector4(tokenRend.material.color.r, highest(gPoints, theVec), tokenRend.material.color.b, tokenRend.material.color.a);
				tokenRend.material.color = new Vector4(tokenRend.material.color.r, tokenRend.material.color.g, highest(bPoints, theVec), tokenRend.material.color.a);
			}else{
				
				// The marker positions are exchanged only while the alternate values are sampled
				// and are put back afterwards, so isInside's read of child 2 sees the usual
				// layout.
				switchAllPoints();
			
				tokenRend.material.color = new Vector4(alternate(rPoints, theVec), tokenRend.material.color.g, tokenRend.material.color.b, tokenRend.material.color.a);
				tokenRend.material.color = new Vector4(tokenRend.material.color.r, alternate(gPoints, theVec), tokenRend.material.color.b, tokenRend.material.color.a);
				tokenRend.material.color = new Vector4(tokenRend.material.color.r, tokenRend.material.color.g, alternate(bPoints, theVec), tokenRend.material.color.a);
				
				
				switchAllPoints();
			}
				
			// The text shows the channel times 128, so 1.0 shows 128.
			int tempNum = (int)(tokenRend.material.color.r/2 * 256);
			
			textMeshes[0].text = ""+tempNum;
			
			
			tempNum = (int)(tokenRend.material.color.g/2 * 256);
			textMeshes[1].text = ""+tempNum;
			
			tempNum = (int)(tokenRend.material.color.b/2 * 256);
			textMeshes[2].text = ""+tempNum;
			
		}
		
	  	/// <summary>
	  	/// The value falls off with distance to the nearest marker: the largest scale minus the
	  	/// distance capped at 2, never below 0, so scale 2 and a nearest distance of 0.5 give 1.5.
	  	/// </summary>
	  	float highest(GameObject[] points, Vector3 vec){
		
			float returnValue = 0;
			
			float tempValue = 0;
		
			
			for (int i = 0; i < points.Length; i++){
				
				tempValue = Vector3.Distance(points[i].transform.position, vec);
				
				if (tempValue > 2)
					tempValue = 2;
				
				tempValue = -tempValue + scale;
				
				if (tempValue > returnValue)
					returnValue = tempValue;

			}
			
			return returnValue;
		}
		
		/// <summary>
		/// The nearest marker distance, capped at 2 and at scale, so a channel grows away from its
		/// markers.
		/// </summary>
		float alternate(GameObject[] points, Vector3 vec){

			float returnValue = scale;
			
			float tempValue = 0;
		
			
			for (int i = 0; i < points.Length; i++){
				
				tempValue = Vector3.Distance(points[i].transform.position, vec);
				
				if (tempValue > 2)
					tempValue = 2;
				
				if (tempValue < returnValue)
					returnValue = tempValue;
				
			}
			
			return returnValue;
		}
		
		void OnGUI(){
			if (GUI.Button(new Rect(0,0,100,100), "Color 1"))
				colorSelect = 1;
				
			if (GUI.Button(new Rect(100,0,100,100), "Color 2"))
				colorSelect = 2;
		}
}
