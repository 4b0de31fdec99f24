// Stand-in for NGUI: a text label, keeping its text.
public class UILabel : UIWidget
{
	public string text = "";
}
