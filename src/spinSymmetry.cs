/*
 * Each left click toggles a continuous spin of this object around the object named "center".
 */
using UnityEngine;

public class spinSymmetry : MonoBehaviour {

    public Vector3 spinDirection;
    public bool go = false;
    public GameObject center;
    public float spinRate;

    public int width;

	// Use this for initialization
	public virtual void Start () {
        center = GameObject.Find("center");
	}
	
	// Update is called once per frame
	public virtual void Update () {
        // Clicks within width+10 pixels of either screen edge are ignored.
        if(Input.GetMouseButtonDown(0) && Input.mousePosition.x > width + 10 && Input.mousePosition.x < Screen.width - width - 10)
        {
            go = !go;
        }

        if (go)
            transform.RotateAround(center.transform.position, spinDirection, spinRate * Time.deltaTime);
	}
}
