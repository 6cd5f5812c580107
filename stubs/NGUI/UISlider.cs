// Stand-in for NGUI's UISlider: a progress bar whose value the game sets by its older name sliderValue.
public class UISlider : UIProgressBar
{
	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}
