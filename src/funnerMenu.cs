/*
 * Spawns funMenuCircle instances under circlesHolder at random positions with random growth rates,
 * sizes and material colours. numCircles is shared with the circles, which decrement it as they
 * die, so at most 25 exist at once.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class funnerMenu : MonoBehaviour
{
    public GameObject circles;
    public Vector2 scaleRates;
    public Vector2 scaleSizes;
    public Material[] colors;
    public Vector2 maxSize;
    public float spawnRate;
    public int numCircles;
    public GameObject circlesHolder;
    private GameObject tempGO;
    private Vector3 tempVec3;
    private float timer;
    public virtual void Start()
    {
        timer = 0f;
        tempVec3 = Vector3.zero;
    }

    public virtual void Update()
    {
        // A spawn is tried once per spawnRate seconds. If the cap is reached, that slot is skipped
        // and the next try waits a full period.
        if (timer <= 0f)
        {
            if (numCircles < 25)
            {
                spawn();
            }
            timer = spawnRate;
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }

    public virtual void spawn()
    {
        // x spans the view's half-width (maxSize.x) and y its half-height (maxSize.y).
        tempVec3.x = UnityEngine.Random.Range(-maxSize.x, maxSize.x);
        tempVec3.y = UnityEngine.Random.Range(-maxSize.y, maxSize.y);
        tempGO = UnityEngine.Object.Instantiate(circles, tempVec3, Quaternion.identity);
        // Rotates -90 degrees about local x, then copies the random x scale into z so each circle
        // starts with equal x and z scale.
        tempGO.transform.Rotate(-90f, 0f, 0f, Space.Self);
        tempGO.transform.name = "aCirlce";
        tempGO.transform.parent = circlesHolder.transform;
        tempGO.GetComponent<funMenuCircle>().scaleRate = UnityEngine.Random.Range(scaleRates.x, scaleRates.y);
        Vector3 localScale = tempGO.transform.localScale;
        localScale.x = UnityEngine.Random.Range(scaleSizes.x, scaleSizes.y);
        tempGO.transform.localScale = localScale;
        localScale = tempGO.transform.localScale;
        localScale.z = tempGO.transform.localScale.x;
        tempGO.transform.localScale = localScale;
        tempGO.GetComponent<Renderer>().material.color = colors[UnityEngine.Random.Range(0, colors.Length)].color;
        numCircles += 1;
    }
}
