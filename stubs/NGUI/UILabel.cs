// Stand-in for NGUI's UILabel: a widget keeping its text and font size (no drawing).
public class UILabel : UIWidget
{
	public string text = string.Empty;
	public int fontSize = 16;
}
