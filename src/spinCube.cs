/*
 * Animates a cube appearing or disappearing. setCube picks a random quarter turn and a start
 * state. Update then scales, fades and rotates the cube for smoothTime seconds, and stop snaps it
 * to the end state.
 */
using UnityEngine;

public class spinCube : MonoBehaviour {
    public float smoothTime;
    public Vector4 rotVel;
    public float scaleVel;
    public int scaleDir;

    public Vector3 rotationDir;

    private float timer;

    public bool go;

    public float tempSet1;
    public int tempSet2;

    private Renderer myRend;

	// Use this for initialization
	public virtual void Start () {
        myRend = transform.GetComponent<Renderer>();
	}

    public virtual void setCube(float tempTime, int tempScale)
    {
        // setCube may run before Start, so the Renderer is fetched here if it is still missing.
        if (myRend == null)
            Start();


        go = true;
        smoothTime = tempTime;
        timer = smoothTime;
        scaleDir = tempScale;
        rotVel = Vector4.zero;
        scaleVel = 0;

        rotationDir = Vector3.zero;

        // The turn is about x half of the time, and about y or z a quarter of the time each.
        // Range(0, 2) yields 0 or 1, so the sign is -1 or +1.
        if (Random.Range(0, 2) == 0)
            rotationDir.x = (Random.Range(0, 2) * 2 - 1) * 90;
        else if(Random.Range(0, 2) == 0)
            rotationDir.y = (Random.Range(0, 2) * 2 - 1) * 90;
        else
            rotationDir.z = (Random.Range(0, 2) * 2 - 1) * 90;

        

        // A scaleDir of 1 starts at size and alpha 0 and grows in; a scaleDir of -1 starts at 1
        // and shrinks out.
        int startSize = (scaleDir - 1) / -2;
        transform.localScale = new Vector3(startSize, startSize, startSize);
        Color temp = myRend.material.color;
        temp.a = startSize;
        myRend.material.color = temp;


    }
	
	// Update is called once per frame
	public virtual void Update () {
	
        if(go == true)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
                stop();
            else
            {
                // Scale and alpha move by scaleDir per smoothTime each second. All three axes use
                // the x scale, so the scale stays uniform.
                transform.localScale = new Vector3(transform.localScale.x + scaleDir * Time.deltaTime/smoothTime, transform.localScale.x + scaleDir * Time.deltaTime / smoothTime, transform.localScale.x + scaleDir * Time.deltaTime / smoothTime);
                myRend.material.color = new Color(myRend.material.color.r, myRend.material.color.g, myRend.material.color.b, myRend.material.color.a + scaleDir * Time.deltaTime / smoothTime);
                transform.Rotate(rotationDir.x / smoothTime * Time.deltaTime, rotationDir.y / smoothTime * Time.deltaTime, rotationDir.z / smoothTime * Time.deltaTime, Space.World);
            }
        }

	}

    public virtual void stop()
    {
        go = false;
        // Snaps to the end state because the per-frame steps can overshoot: 1 for a scaleDir of 1,
        // 0 for -1.
        transform.localScale = new Vector3((scaleDir + 1) / 2, (scaleDir + 1) / 2, (scaleDir + 1) / 2);
        Color temp = myRend.material.color;
        temp.a = (scaleDir + 1) / 2;
        myRend.material.color = temp;
        transform.rotation = Quaternion.identity;
    }
}
