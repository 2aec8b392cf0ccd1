/*
 * Reveals a string one character at a time, with random pauses between nextCharRates.x and y.
 * activate restarts the reveal, and callers pass the text to gettextSubString each frame.
 */
using UnityEngine;

public class textStutter : MonoBehaviour {
	public Vector2 nextCharRates;
	public float currentCharRate;
	public int currentIndex;
	public bool active;

	private float timer;

	public void Start () {

	}

	public void Update () {
		if (active) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				currentIndex++;
				timer += nextRate();
			}
		}
	}

	public void activate () {
		currentIndex = 0;
		timer = nextRate();
		active = true;
	}

	public void deactivate (string text) {
		active = false;
		currentIndex = text.Length - 1;
	}

	public float nextRate () {
		return (Random.Range(nextCharRates.x, nextCharRates.y));
	}

	public string gettextSubString (string text) {
		// For "abc", index 0 gives "" and index 1 gives "a"; at index 2 the whole string comes
		// back and revealing stops.
		if (currentIndex >= text.Length - 1) {
			deactivate(text);
			return (text);
		} else {
			return (text.Substring(0, currentIndex));
		}
	}
}
