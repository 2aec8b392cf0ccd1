/*
 * Fades the alpha of several renderers up, optionally waits and fades them back down, then can
 * load a scene or activate another fadeIn. Update drives the fades from timer: alpha = (timer /
 * functionFadeTime) ^ functionPower * aMax, so with fade time 2, power 2 and aMax 1, one second in
 * gives alpha 0.25. afterFade handles the pause between the phases and what happens at the end.
 * Nothing runs until active is true, and preWaitTime counts down before the first fade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class fadeIn : MonoBehaviour
{
    public GameObject[] objsToFadeIn;
    public bool active;
    public float preWaitTime;
    public float postWaitTime;
    private float waitTimer;
    public float aMax;
    public float functionPower;
    public float functionFadeTime;
    public float timer;
    public bool loadSceneOnFinish;
    public string sceneName;
    public bool fadeInOtherOnFinish;
    public GameObject toFadeIn;
    public bool fadeOut;
    public bool fadeOutActive;
    public float fadePauseTime;
    private Renderer[] rends;
    public float oneRatio;
    public float functionResult;
    public virtual void Start()
    {
        timer = 0f;
        fadeOutActive = false;
        // Renderers are cached in the same order as objsToFadeIn, and both loops index them
        // together.
        rends = new Renderer[objsToFadeIn.Length];
        for (int i = 0; i < objsToFadeIn.Length; i++)
        {
            rends[i] = objsToFadeIn[i].transform.GetComponent<Renderer>();
        }
        waitTimer = preWaitTime;
    }

    public virtual void Update()
    {
        if (!active)
        {
            return;
        }
        if (waitTimer > 0f)
        {
            waitTimer -= Time.deltaTime;
            return;
        }
        if (fadeOut && fadeOutActive)
        {
            // When the fade-out reaches zero it stops this component. It then calls afterFade with
            // fadeOut cleared, so that call runs the end actions instead of another pause.
            if (oneRatio <= 0f)
            {
                fadeOut = false;
                active = false;
                StartCoroutine(afterFade());
                return;
            }
            timer -= Time.deltaTime;
            oneRatio = timer / functionFadeTime;
            functionResult = Mathf.Pow(oneRatio, functionPower);
            // On the last step timer can go below zero, which makes the ratio negative; a negative
            // result is clamped to zero.
            if (functionResult < 0f)
            {
                functionResult = 0f;
            }
            for (int i = 0; i < objsToFadeIn.Length; i++)
            {
                Color color = rends[i].material.color;
                color.a = functionResult * aMax;
                rends[i].material.color = color;
            }
        }
        else
        {
            if (oneRatio >= 1f)
            {
                StartCoroutine(afterFade());
                return;
            }
            timer += Time.deltaTime;
            oneRatio = timer / functionFadeTime;
            functionResult = Mathf.Pow(oneRatio, functionPower);
            for (int i = 0; i < objsToFadeIn.Length; i++)
            {
                Color color = rends[i].material.color;
                color.a = functionResult * aMax;
                rends[i].material.color = color;
            }
        }
    }

    /// <summary>
    /// The first call, at full fade-in with fadeOut set, waits fadePauseTime and then lets Update
    /// start the fade-out. Otherwise it waits postWaitTime and runs the end actions.
    /// </summary>
    public virtual IEnumerator afterFade()
    {
        if (fadeOut)
        {
            yield return new WaitForSeconds(fadePauseTime);
            fadeOutActive = true;
        }
        else
        {
            yield return new WaitForSeconds(postWaitTime);
            if (loadSceneOnFinish)
            {
                Application.LoadLevel(sceneName);
            }
            if (fadeInOtherOnFinish)
            {
                toFadeIn.GetComponent<fadeIn>().active = true;
            }
        }
    }
}
