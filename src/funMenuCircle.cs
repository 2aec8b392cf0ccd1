/*
 * A menu-background circle that fades in at a random rate while growing in x and z. It reverses
 * the fade once alpha passes maxA, and when it has faded out it lowers funnerMenu's live circle
 * count and destroys itself.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class funMenuCircle : MonoBehaviour
{
    public Vector2 ratesOfTransparency;
    public float rateOfTransparency;
    public float scaleRate;
    public float maxA;
    private Renderer myRend;
    private int dir;
    private float tempFL;
    private Vector3 tempVec3;
    public virtual void Start()
    {
        myRend = transform.GetComponent<Renderer>();
        dir = 1;
        tempVec3 = Vector3.zero;
        // Each circle picks its own fade rate from the ratesOfTransparency range, so circles pulse
        // out of step.
        rateOfTransparency = UnityEngine.Random.Range(ratesOfTransparency.x, ratesOfTransparency.y);
        Color color = myRend.material.color;
        color.a = 0f;
        myRend.material.color = color;
    }

    public virtual void Update()
    {
        var col = myRend.material.color;
        // dir is 1 while fading in and -1 while fading out, so the same step serves both phases.
        col.a = myRend.material.color.a + (rateOfTransparency * Time.deltaTime * dir);
        myRend.material.color = col;
        tempFL = scaleRate * Time.deltaTime;
        tempVec3.x = tempFL;
        tempVec3.z = tempFL;
        transform.localScale += tempVec3;
        if (dir == 1)
        {
            if (myRend.material.color.a > maxA)
            {
                dir = -1;
            }
        }
        else if ((dir == -1) && (myRend.material.color.a <= 0f))
        {
            // The decrement frees a slot under funnerMenu's cap of 25 circles.
            GameObject.Find("Main Camera").GetComponent<funnerMenu>().numCircles -= 1;
            MonoBehaviour.Destroy(gameObject);
        }
    }
}
