// Stand-in for NGUI: a text input field; its value is shown in its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool hideInput;
	public bool isSelected;

	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}

	// NGUI's UICamera sends the typed characters to the selected input as OnInput.
	void OnInput(string text)
	{
		if (isSelected && enabled) value += text;
	}
}
