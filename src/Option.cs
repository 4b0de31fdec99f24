/*
 * Drives an options screen whose button handlers change the shared settings held in TableMgr's
 * static fields (language, vibration, music, sound effects, graphics level) and start or stop
 * sound or account sign-in. LateUpdate then re-reads those same fields every frame and rebuilds
 * the labels, the On/Off texts, the button highlights and which sign-in and sign-out objects are
 * visible. Apart from one sprite tint, the handlers never touch the UI directly: what is shown
 * follows TableMgr and the login status on the next frame. Within this class, settings are saved
 * only through Back, except for the PlayerPrefs key authenticated, which is written during Google
 * sign-in or sign-out.
 */
using System;
using UnityEngine;

public class Option : MonoBehaviour
{
    public UILabel OPTIONLab;
    public UILabel LanguageNameLab;
    public UISprite LanguageSpr;
    public UILabel LanguageLab;
    public UILabel VivrationNameLab;
    public UISprite VivrationSpr;
    public UILabel VivrationLab;
    public UILabel BGMNameLab;
    public UISprite BGMSpr;
    public UILabel BGMLab;
    public UILabel SoundEffectNameLab;
    public UISprite SoundEffectSpr;
    public UILabel SoundEffectLab;
    public UILabel GraphicsSetUpNameLab;
    public UISprite GraphicsSetUpBestSpr;
    public UILabel GraphicsSetUpBestLab;
    public UISprite GraphicsSetUpNorSpr;
    public UILabel GraphicsSetUpNorLab;
    public UISprite GraphicsSetUpLowSpr;
    public UILabel GraphicsSetUpLowLab;
    public UISprite GraphicsSetUpAutoSpr;
    public UILabel GraphicsSetUpAutoLab;

    public UILabel appVersion;
    public GameObject signInOut;
    public GameObject signIn;
    public GameObject signOut;
    
	public GameObject facebookInOut;
    public GameObject facebookIn;
    public GameObject facebookOut;

    /// <summary>
    /// Highlight tint for switched-on toggles and the chosen graphics level; the Color32 value
    /// converts implicitly to Color, with each component scaled from 0–255 to 0–1.
    /// </summary>
    public Color foucsColor =  new Color32(214,255,135,255);

    /// <summary>
    /// Fixed On/Off texts for the three toggle labels; unlike every other label here they are not
    /// read from the text table.
    /// </summary>
    String on = "On";
    String off = "Off";

    // Use this for initialization
    void Awake ()
    {
        // Only the container is activated here; which of its signIn and signOut children is
        // visible is decided each frame in LateUpdate.
        this.signInOut.SetActive(true);

        this.appVersion.text = AssemblyCSharp.Constant.Instance.APP_VER_DISPLAY;
    }

    public void Back()
    {
        // Writes the current TableMgr settings out through SaveForPrefs; the handlers in this
        // class do not save the settings themselves.
        TableMgr.SaveForPrefs();
    }

    public void Language()
    {
        // Cycles the language forward, e.g. a value of 15 becomes 16, fails the range check and
        // wraps to Korean; only the setting changes here, and the labels take their texts again on
        // the next LateUpdate.
        TableMgr.language++;
        if ((int)TableMgr.language > 15)
        {
            TableMgr.language = TableMgr.Language.Korean;
        }
    }

    public void Vivration()
    {
        // Turns 0 into 1 and any other value into 0, so a stray value such as 2 switches the
        // setting off.
        TableMgr.vivration = (TableMgr.vivration == 0) ? 1:0;

        // A single vibration fires only when the setting has just been switched on.
        if(TableMgr.vivration == 1)
            TagMgr.SoundMgr.Vibrate();
    }

    public void BGM()
    {
        TableMgr.bgm = (TableMgr.bgm == 0) ? 1:0;

        // Switching music on starts only the lobby track, while switching it off stops both the
        // lobby and the in-game tracks.
        if(TableMgr.bgm == 1)
        {
            TagMgr.SoundMgr.PlaySoundBGMLoby();
        }
        else
            {
                TagMgr.SoundMgr.StopSoundBGMLoby();
                TagMgr.SoundMgr.StopSoundBGMIngame();
            }
    }

    public void SoundEffect()
    {
        TableMgr.soundEffect = (TableMgr.soundEffect == 0) ? 1:0;

        // Sound effects are muted through NGUI's global soundVolume rather than per sound; 1
        // restores full volume and effect 24 is then played once.
        if(TableMgr.soundEffect == 1)
        {
            NGUITools.soundVolume = 1f;
            TagMgr.SoundMgr.PlaySoundEff(24);
        }
        else
            NGUITools.soundVolume = 0f;
    }

    public void GraphicsSetUpBest()
    {
        // Records level 0 and tints this sprite at once; the other buttons lose their highlight
        // only through the defaultColor updates in LateUpdate, and the three handlers below work
        // the same way for levels 1 to 3.
        TableMgr.graphicsSetUp = 0;
        this.GraphicsSetUpBestSpr.color = foucsColor;
    }

    public void GraphicsSetUpNor()
    {
        TableMgr.graphicsSetUp = 1;
        this.GraphicsSetUpNorSpr.color = foucsColor;
    }

    public void GraphicsSetUpLow()
    {
        TableMgr.graphicsSetUp = 2;
        this.GraphicsSetUpLowSpr.color = foucsColor;
    }

    public void GraphicsSetUpAuto()
    {
        TableMgr.graphicsSetUp = 3;
        this.GraphicsSetUpAutoSpr.color = foucsColor;
    }


    public void SingInOut()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("SingInOut()");
        }

        // Connectivity is re-checked before every attempt; without a connection popup IDX_023 is
        // shown and the login state is left unchanged.
        AssemblyCSharp.Constant.Instance.CheckConnect();

        if (AssemblyCSharp.Constant.Instance.isConnect)
        {
            if (!Social.localUser.authenticated)
            {
                // The result arrives through the callback: on success the PlayerPrefs key
                // authenticated is set to 2 and saved, and on failure nothing is written.
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        PlayerPrefs.SetInt("authenticated", 2);
                        PlayerPrefs.Save();
                    }
                });
            }
            else
            {
                // Signing out goes straight to the Google Play Games platform and records 0 under
                // the same key.
                GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

                PlayerPrefs.SetInt("authenticated", 0);
                PlayerPrefs.Save();
            }
        }
        else
        {
            TagMgr.MainUIMgr.CreatePopup((int)PopupIngame.IDX.IDX_023);
        }
    }

    public void FacebookInOut()
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("FacebookInOut()");
        }

        AssemblyCSharp.Constant.Instance.CheckConnect();

        // Same connection gate as SingInOut; the actual login or logout is left to FacebookMgr,
        // and the visible buttons follow FB.IsLoggedIn in LateUpdate.
        if(AssemblyCSharp.Constant.Instance.isConnect)
        {
            if(!Facebook.Unity.FB.IsLoggedIn)
                TagMgr.FacebookMgr.LogIn();
            else
                TagMgr.FacebookMgr.LogOut();
        }
        else
        {
            TagMgr.MainUIMgr.CreatePopup((int)PopupIngame.IDX.IDX_023);
        }
    }

    public void FacebookInvite()
    {
        FBRequest.InviteFriends();
    }

    public void FacebookShare()
    {
        FBShare.ShareBrag();
    }


    public void LateUpdate()
    {
        // Every label is re-read from the UI text table each frame, so no handler has to refresh a
        // label after a setting changes.
        OPTIONLab.text = TableMgr.Text_UIGetText(60);   // 옵션
        LanguageNameLab.text = TableMgr.Text_UIGetText(61);
        VivrationNameLab.text = TableMgr.Text_UIGetText(62);
        BGMNameLab.text = TableMgr.Text_UIGetText(63);
        SoundEffectNameLab.text = TableMgr.Text_UIGetText(64);
        GraphicsSetUpNameLab.text = TableMgr.Text_UIGetText(66);

        LanguageLab.text = TableMgr.Text_UIGetText(67);
        GraphicsSetUpAutoLab.text = TableMgr.Text_UIGetText(72);
        GraphicsSetUpBestLab.text = TableMgr.Text_UIGetText(68);
        GraphicsSetUpNorLab.text = TableMgr.Text_UIGetText(69);
        GraphicsSetUpLowLab.text = TableMgr.Text_UIGetText(70);
        
        VivrationLab.text = (TableMgr.vivration == 0)?off:on;
        BGMLab.text = (TableMgr.bgm == 0)?off:on;
        SoundEffectLab.text = (TableMgr.soundEffect == 0)?off:on;

        // Setting UIButton.defaultColor makes the tint the button's normal-state colour;
        // ResetDefaultColor gives a switched-off toggle its original colour back.
        if(TableMgr.vivration == 1)
            this.VivrationSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
        else
            this.VivrationSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor(); 

        if(TableMgr.bgm == 1)
            this.BGMSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
        else
            this.BGMSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();

        if(TableMgr.soundEffect == 1)
            this.SoundEffectSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
        else
            this.SoundEffectSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();


        // Exactly one of the four graphics buttons is highlighted for values 0 to 3; for any other
        // value none of them is changed.
        if(TableMgr.graphicsSetUp == 0)
        {       
            this.GraphicsSetUpBestSpr.GetComponent<UIButton>().defaultColor = foucsColor;
            this.GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
        }
        else if(TableMgr.graphicsSetUp == 1)
        {   
            this.GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpNorSpr.GetComponent<UIButton>().defaultColor = foucsColor;
            this.GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
        }
        else if(TableMgr.graphicsSetUp == 2)
        {   
            this.GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpLowSpr.GetComponent<UIButton>().defaultColor = foucsColor;
            this.GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
        }
        else if(TableMgr.graphicsSetUp == 3)
        {   
            this.GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
            this.GraphicsSetUpAutoSpr.GetComponent<UIButton>().defaultColor = foucsColor;
        }

        // These objects mirror Social.localUser.authenticated each frame, so they switch over once
        // the asynchronous Authenticate call in SingInOut has finished.
        if(!Social.localUser.authenticated)
        {
            this.signIn.SetActive(true);
            this.signOut.SetActive(false);
        }
        else
        {
            this.signIn.SetActive(false);
            this.signOut.SetActive(true);
        }

        if(!Facebook.Unity.FB.IsLoggedIn)
        {
            this.facebookIn.SetActive(true);
            this.facebookOut.SetActive(false);
        }
        else
        {
            this.facebookIn.SetActive(false);
            this.facebookOut.SetActive(true);
        }
    }

}
