/*
 * Stretches this object horizontally once at start so a 720x1280 layout fits the screen's aspect
 * ratio, clamped between scaleMin and scaleMax.
 */
using UnityEngine;

public class ScreenRatio : MonoBehaviour {

	public int workWidth = 720;
	public int workHeight = 1280;
	public float scaleMin = 0.64f;
	public float scaleMax = 1.15f;
	
	void Start () {
		// 720 e 1280 = 9/16 = 0.5625

		float actualRatio = (float)Screen.width / (float)Screen.height;
		float realWidth = actualRatio * workHeight;
		// For example, on 1536x2048, 0.75 * 1280 / 720 = 1.33, which is clamped to 1.15.
		float scale = realWidth / workWidth;

		if (scale > scaleMax) {
			scale = scaleMax;
		}

		if (scale < scaleMin) {
			scale = scaleMin;
		}

		transform.localScale = new Vector3 (scale, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
