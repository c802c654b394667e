/*
 * Maps the `UISlider` value onto a fixed table of fill amounts for the foreground sprite, in steps
 * of one tenth.
 */
using UnityEngine;

public class CustomSliderController : MonoBehaviour {
	public UI2DSprite sliderForegound;
	public UISlider slider;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public void OnSliderChange() {
		// The value is truncated to tenths: for example, 0.57 × 10 = 5.7 becomes 5, which gives
		// fill 0.551, and 1.0 gives case 10 with fill 1.
		int value = (int)(this.slider.value * 10);
		float valueSlider = 0;
		switch (value) {
			case 0: valueSlider = 0; break;
			case 1: valueSlider = 0.103f; break;
			case 2: valueSlider = 0.199f; break;
			case 3: valueSlider = 0.312f; break;
			case 4: valueSlider = 0.441f; break;
			case 5: valueSlider = 0.551f; break;
			case 6: valueSlider = 0.657f; break;
			case 7: valueSlider = 0.793f; break;
			case 8: valueSlider = 0.896f; break;
			case 9: valueSlider = 0.948f; break;
			case 10: valueSlider = 1f; break;
		}
		this.sliderForegound.fillAmount = valueSlider;
	}
}
