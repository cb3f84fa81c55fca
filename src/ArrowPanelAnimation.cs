using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {

	public bool ToLeft;
	public bool	backward;
	public bool front;
	public bool StartAnimation = true;
	public float offset;
	public float AnimationSpeed = 1.0f;
	public int	indexValue;

	// Update is called once per frame
	void Update () {
		// Time.time always grows, so the offset is recomputed every frame; resetting it to 0 lasts
		// only until the next Update.
		offset = Time.time * AnimationSpeed;
		if (front) {
			if (backward) {
				// Negates the offset to scroll the texture the other way; only the vertical axis
				// scrolls in this branch.
				offset *= -1;
			}
			// The offset is written to materials[indexValue], and the axis that is kept is read
			// from the same material.
			GetComponent<Renderer> ().materials [indexValue].mainTextureOffset = new Vector2 (GetComponent<Renderer> ().materials [indexValue].mainTextureOffset.x, offset);
			if (offset >= 10 || offset <= -10) {
				offset = 0;
			}
		} else {
			if(ToLeft)
			{
				offset *= -1;
			}
			GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().materials[indexValue].mainTextureOffset.y);
			if (offset >= 10 || offset <= -10) {
				offset = 0;
			}
		}
	}
}
