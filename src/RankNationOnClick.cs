/*
 * Represents one row of the nation ranking list: Init blanks every part and hides the star, and
 * SetText fills the rank, score and nation. Each part is null-checked, so a row prefab may leave
 * any of them unassigned.
 */
using UnityEngine;

public class RankNationOnClick : MonoBehaviour {
	////////////////////////////////////////////////////////////////////////////////
	public int idx;
	public UILabel ranking;//번호
	public UILabel nationLable;//국가명
	public UISprite nationSprite;//국기
	public UILabel score;//점수
	public UISprite star;
	////////////////////////////////////////////////////////////////////////////////
	private void Awake() {
		Init();
	}
	private void OnClick() {
	}
	////////////////////////////////////////////////////////////////////////////////
	public void Init() {
		if (null != ranking) {
			ranking.text = string.Empty;
		}
		if (null != nationLable) {
			nationLable.text = string.Empty;
		}
		if (null != nationSprite) {
			nationSprite.spriteName = string.Empty;
		}
		if (null != score) {
			score.text = string.Empty;
		}
		if (null != star) {
			star.enabled = false;
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void SetText(string nation, double sc, int num) {
		// The nation string is both the label text and the sprite name, so the atlas needs a
		// sprite named exactly like it. A score of 12345.6 prints as "12,346", and 0 prints as "0"
		// because "#,###" yields nothing for zero.
		if (null != star) {
			star.enabled = true;
		}
		if (null != ranking) {
			ranking.text = num.ToString("#,###");
		}
		if (null != score) {
			if (sc != 0) {
				score.text = sc.ToString("#,###");
			}
			else {
				score.text = sc.ToString();
			}
		}
		if (null != nationLable) {
			nationLable.text = nation;
		}
		if (null != nationSprite) {
			nationSprite.spriteName = nation;
		}
	}
	////////////////////////////////////////////////////////////////////////////////
}
