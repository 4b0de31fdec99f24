/*
 * Shows a banner with a score still to beat and slides it away once the airplane's z passes that
 * score. Init builds the list in one of three ways. A logged-in, connected player with more than
 * one entry keeps TableMgr.topfly as it is. Otherwise, a connected player gets a copy of
 * topflybackup with their own entry placed by score. Otherwise, the list is null and only the
 * player's own best is shown. LateUpdate counts the score down by the airplane's z, and a small
 * state machine drops the banner in, holds it, slides it out, and moves curIdx from the last entry
 * toward the first.
 */
using UnityEngine;
using System.Collections.Generic;

using Facebook.Unity;

using AssemblyCSharp;

public class TopFly : MonoBehaviour
{
	public UILabel userNkck;

	public UILabel userScore;

	public UISprite userNation;

	public UITexture userPic;

	enum state
	{
		start,//start
		wait,	//wait
		move,	//move
		none,
	}
	
	
	/// <summary>
	/// start drops the banner in, wait holds it, move slides it out, and none stops all updates.
	/// </summary>
	state s = state.start;

	int curIdx = 0;



	void Start()
	{
		TagMgr.TopFly = this;
		Init();

	}

	public void Init()
	{

		// Every Init puts the banner back at y 130 in the start state.
		this.transform.localPosition = new Vector3(0f, 130f, 0);
		s = state.start;

		Constant.Instance.CheckConnect();

		if (TableMgr.topfly != null && FB.IsLoggedIn && Constant.Instance.isConnect && TableMgr.topfly.Count > 1)
		{
			curIdx = TableMgr.topfly.Count - 1;
			userNation.gameObject.SetActive(false);
			userPic.gameObject.SetActive(true);
		}
		else if (TableMgr.topflybackup != null && Constant.Instance.isConnect)
		{
			int id = -1;
			
			TableMgr.topfly = null;
			TableMgr.topfly = new List<TableMgr.Topfly>();
			
			for (int i = 0 ; i < TableMgr.topflybackup.Count;i++)
			{
				TableMgr.topfly.Add(TableMgr.topflybackup[i]);
				// The player's entry is the one whose uuid equals userName; if several match, only
				// the last is removed, and it is re-added below at the player's current score.
				if (Constant.Instance.userName.Equals(TableMgr.topfly[i].uuid))
				{
					id = i;
				}
			}
			
			if (id != -1)
			{
				TableMgr.topfly.RemoveAt(id);
			}
			
			// Walking from the end, the player is inserted just after the first entry whose score
			// is at least theirs. Example: with 900, 500, 300 and a player score of 400, 300 fails
			// and 500 passes, giving 900, 500, 400, 300.
			for (int i = TableMgr.topfly.Count - 1 ; i >= 0; i--)
			{
				
				
				if (TableMgr.topfly[i].score >= Constant.Instance.userBPFB)
				{
					if (i == TableMgr.topfly.Count - 1)
						TableMgr.topfly.Add(new TableMgr.Topfly { nick = Constant.Instance.userNick, score = Constant.Instance.userBPFB, lan = Constant.Instance.userLan, picture = null, uuid = Constant.Instance.userName });
					else
						TableMgr.topfly.Insert(i + 1, new TableMgr.Topfly { nick = Constant.Instance.userNick, score = Constant.Instance.userBPFB, lan = Constant.Instance.userLan, picture = null, uuid = Constant.Instance.userName });
					
					id = -2;
					break;
				}
			}
			
			
			
			// When no rival reaches the player's score, the player goes first.
			if (id != -2)
			{
				TableMgr.topfly.Insert(0, new TableMgr.Topfly { nick = Constant.Instance.userNick, score = Constant.Instance.userBPFB, lan = Constant.Instance.userLan, picture = null, uuid = Constant.Instance.userName });
			}
			
			// The banner starts at the last entry.
			curIdx = TableMgr.topfly.Count - 1;
			
			userNation.gameObject.SetActive(true);
			userPic.gameObject.SetActive(false);
		}
		else
		{

			TableMgr.topfly = null;
						userNation.gameObject.SetActive(true);
						userPic.gameObject.SetActive(false);
		}
	}


	void LateUpdate () {

		if(TagMgr.AirplaneCtl != null && s != state.none)
		{
			if (TableMgr.topfly == null)
			{
				// Example: with userBP 1500 at z 400, the banner shows 1,100; once z passes 1500,
				// the value clamps to 0 and the banner moves out.
				int userScoreCurrent = (Constant.Instance.userBP - (int)TagMgr.AirplaneCtl.transform.position.z);

				if (userScoreCurrent < 0)
				{
					s = state.move;
					userScoreCurrent = 0;
				}

				userNkck.text = Constant.Instance.userNick;
				userScore.text = userScoreCurrent.ToString("#,##0");
				userNation.spriteName = Constant.Instance.userLan;

			}
			else 
			{

				if (curIdx >= 0)
				{
					int userScoreCurrent = (int)TableMgr.topfly[curIdx].score - (int)TagMgr.AirplaneCtl.transform.position.z;

					if (userScoreCurrent < 0)
					{
						s = state.move;
						userScoreCurrent = 0;
					}

					// The rank shown is the 1-based list position.
					userNkck.text = (1 + curIdx).ToString() + "." + TableMgr.topfly[curIdx].nick;
					userScore.text = userScoreCurrent.ToString("#,##0");
					// An entry with a picture shows it, and one without shows its nation sprite
					// instead.
					if (TableMgr.topfly[curIdx].picture != null)
					{
						userPic.mainTexture = TableMgr.topfly[curIdx].picture;
					}
					else
					{
						userNation.spriteName = TableMgr.topfly[curIdx].lan;
					}
				}
			}

			

			if (s == state.start)
			{
				this.transform.localPosition = new Vector3(lx, Mathf.Lerp(this.transform.localPosition.y, -250, Time.deltaTime * 1.5f), 0);

				// The lerp aims at -250, past the -6 stop, so the banner reaches -6 in finite time
				// and is snapped there.
				if (this.transform.localPosition.y <= -6)
				{
					this.transform.localPosition = new Vector3(lx, -6, 0);
					s = state.wait;
				}
			}
			else if (s == state.wait)
			{

			}
			else if (s == state.move)
			{
				this.transform.localPosition = new Vector3(lx, Mathf.Lerp(this.transform.localPosition.y, -(Screen.height + 250), Time.deltaTime * 1.5f), 0);

				// Example: with Screen.height 800, the slide ends once y reaches -330 (800 / 4 +
				// 130, using integer division).
				if (this.transform.localPosition.y <= -(Screen.height / 4 + 130))
				{
					if (TableMgr.topfly == null)
					{
						s = state.none;
						this.transform.localPosition = new Vector3(lx, 150, 0);
					}
					else
					{
						// Moves to the previous entry; after entry 0 the banner stops for good,
						// otherwise it drops in again for the next entry.
						curIdx--;

						if (curIdx < 0)
						{
							s = state.none;
							this.transform.localPosition = new Vector3(lx, 150, 0);
						}
						else
						{
							s = state.start;
						}

						this.transform.localPosition = new Vector3(lx, 150, 0);
					}
				}
			}
		}
	}

	/// <summary>
	/// The fixed x used by every position that LateUpdate sets.
	/// </summary>
	float lx = -10;
}
