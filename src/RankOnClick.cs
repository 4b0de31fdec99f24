/*
 * Represents one row of a player ranking list; the ranking controllers create 50 of these per
 * list. Init clears the row. The three SetText overloads fill it from a JSON user record, from
 * plain values with a level, or from plain values with a profile texture. ranking, name, score and
 * star are used without null checks and must be assigned; the nation and level parts are optional.
 */
using UnityEngine;

public class RankOnClick : MonoBehaviour {
	////////////////////////////////////////////////////////////////////////////////
	public int idx;
	public UILabel ranking;//번호
	public UILabel nationLable;//국가명
	public UISprite nationSprite;//국기
	/// <summary>
	/// This field hides the inherited Component.name, so inside this class name means the label,
	/// not the object's name.
	/// </summary>
	public UILabel name;//이름
	public UILabel score;//점수
	public UISprite star;
	public UITexture profileTex;
	public UISprite levelSprite;
	public UILabel levelLabel;
	////////////////////////////////////////////////////////////////////////////////
	private void Awake() {
		Init();
	}
	private void OnPress(bool isDown) {
		// Publishes the press state in the static StoreCtl.isPress while the row is held down.
		StoreCtl.isPress = isDown;
	}
	private void OnClick() {
	}
	////////////////////////////////////////////////////////////////////////////////
	public void Init() {
		ranking.text = string.Empty;
		if (nationLable != null)
			nationLable.text = string.Empty;
		if (nationSprite != null)
			nationSprite.spriteName = string.Empty;
		name.text = string.Empty;
		score.text = string.Empty;
		star.enabled = false;
		if (levelSprite != null) {
			levelSprite.enabled = false;
		}
		if (levelLabel != null)
			levelLabel.text = string.Empty;
	}
	////////////////////////////////////////////////////////////////////////////////
	public void SetText(JSONObject json, double sc, int num) {
		if (Debug.isDebugBuild)
			Debug.Log(json);

		star.enabled = true;
		ranking.text = num.ToString("#,###");
		name.text = json.GetField (AssemblyCSharp.Constant.Instance.userNickKey).str;
		if (sc != 0) {
			score.text = sc.ToString("#,###");
		}
		else {
			score.text = sc.ToString();
		}

		if (nationLable != null)
			nationLable.text = json.GetField(AssemblyCSharp.Constant.Instance.userLanKey).str;

		if (nationSprite != null)
			nationSprite.spriteName = json.GetField(AssemblyCSharp.Constant.Instance.userLanKey).str;

		// The group field must hold an integer string, or int.Parse throws a FormatException
		// before the level parts are set. The value picks the level sprite through
		// GetUserUpLevelImg and is shown as text, with 0 written as "0".
		int userLevel = int.Parse(json.GetField(AssemblyCSharp.Constant.Instance.userGroupKey).str);
		if (levelSprite != null) {
			levelSprite.enabled = true;
			levelSprite.spriteName = AssemblyCSharp.Constant.Instance.GetUserUpLevelImg(userLevel);
		}
		if (levelLabel != null) {
			if (userLevel != 0) {
				levelLabel.text = userLevel.ToString("#,###");
			}
			else {
				levelLabel.text = userLevel.ToString();
			}
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void SetText(int num, double sc, string nick, string lan, int levelValue) {
		star.enabled = true;
		ranking.text = num.ToString("#,###");
		name.text = nick;
		if (sc != 0) {
			score.text = sc.ToString("#,###");
		}
		else {
			score.text = sc.ToString();
		}

		if (nationLable != null)
			nationLable.text = lan;
		if (nationSprite != null)
			nationSprite.spriteName = lan;

		if (levelSprite != null) {
			levelSprite.enabled = true;
			levelSprite.spriteName = AssemblyCSharp.Constant.Instance.GetUserUpLevelImg(levelValue);
		}
		if (levelLabel != null) {
			if (levelValue != 0) {
				levelLabel.text = levelValue.ToString("#,###");
			}
			else {
				levelLabel.text = levelValue.ToString();
			}
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void SetText(int num, double sc, string nick, string len, Texture texture) {
		// Sets only the rank, name, score and profile texture; the nation and level parts keep
		// whatever Init or an earlier call left.
		star.enabled = true;
		ranking.text = num.ToString("#,###");
		name.text = nick;
		if (sc != 0) {
			score.text = sc.ToString("#,###");
		}
		else {
			score.text = sc.ToString();
		}

		profileTex.mainTexture = texture;
	}
	////////////////////////////////////////////////////////////////////////////////
}
