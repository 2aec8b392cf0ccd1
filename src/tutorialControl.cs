/*
 * Shows tutorial sets one at a time. It sizes the orthographic camera to the board and spawns the
 * first set, and the left and right buttons swap in the previous or next set.
 */
using UnityEngine;

public class tutorialControl : MonoBehaviour {

    public Camera myCamera;
    public float cameraSpacing;
    public int boardSize;
    public int currentSet;

    public Vector2 sizeButtonScales;

    public GameObject[] sets;
    public GameObject tempGO;

	// Use this for initialization
	public virtual void Start () {
        setFOVOrtho();

        currentSet = 0;
        Instantiate(sets[currentSet], Vector3.zero, transform.rotation);

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

    public virtual void setFOVOrtho()
    {
        myCamera = transform.GetComponent<Camera>();

        // orthographicSize is half the visible height. In portrait the width is the tighter side,
        // so the size is divided by aspect: board 5, spacing 1 and aspect 0.5 give 7.
        if(myCamera.aspect >= 1)
            myCamera.orthographicSize = ((boardSize + cameraSpacing * 2) / 2.0f);
        else
            myCamera.orthographicSize = (((boardSize + cameraSpacing * 2) / myCamera.aspect) / 2.0f);
    }

    public virtual void setUpSets()
    {
        // Removes the one set found by tag before the new one is spawned.
        tempGO = GameObject.FindWithTag("tutorialSet");
        Destroy(tempGO.gameObject);

        Instantiate(sets[currentSet], Vector3.zero, transform.rotation);
    }

    public virtual void OnGUI()
    {
        if (currentSet > 0)
        {
            if (GUI.Button(new Rect(10, Screen.height / 2 - sizeButtonScales.y / 2, sizeButtonScales.x, sizeButtonScales.y), "<"))
            {
                currentSet--;
                setUpSets();
            }
        }

        // The buttons keep currentSet between 0 and 4, so sets needs at least five entries.
        if (currentSet < 4)
        {
            if (GUI.Button(new Rect(Screen.width - 10 - sizeButtonScales.x, Screen.height / 2 - sizeButtonScales.y / 2, sizeButtonScales.x, sizeButtonScales.y), ">"))
            {
                currentSet++;
                setUpSets();
            }
        }

    }
}
