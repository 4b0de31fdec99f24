/*
 * The two focus objects serve both as the highlight and as the record of which side is picked.
 * SelectCampChoice writes userCamp, then either updates the user document through the App42
 * storage service or finishes at once when offline. LateUpdate polls the response and calls
 * SetCampChoice, which closes the panel, saves the tables, removes the wait popup and then starts
 * the tutorial or resets the store.
 */
using UnityEngine;

/// <summary>
/// Side selection screen. The chosen side goes into userCamp and is saved to App42 storage.
/// </summary>
public class CampChoice : MonoBehaviour
{
    private bool isFirstSelect = false;

    public GameObject selectObj;
    public GameObject languageObj;
    public GameObject TheAllies_focus;
    public GameObject TheCentralPowers_focus;
    public GameObject backButton;

    public UILabel campChoiceLabel;
    public UILabel theAlliesLabel;
    public UILabel theCentralPowersLabel;
    public UILabel selectLabel;

    private com.shephertz.app42.paas.sdk.csharp.ServiceAPI sp;
    private com.shephertz.app42.paas.sdk.csharp.storage.StorageService storageService;
    private AssemblyCSharp.StorageResponseInsert callBackInsert = null;

    void Awake()
    {
        // Registered in Awake as well, so others can reach it before OnEnable runs.
        TagMgr.CampChoice = this;
    }

    // Each time the panel is shown: a choice after the first one saves the camp without the tutorial.
    void OnEnable()
    {
        TagMgr.CampChoice = this;

        // A new ServiceAPI is built from the stored keys on every enable, and SelectCampChoice
        // builds its storage service from it.
        sp = new com.shephertz.app42.paas.sdk.csharp.ServiceAPI(AssemblyCSharp.Constant.Instance.apiKey, AssemblyCSharp.Constant.Instance.secretKey);

        // userCamp 0 means no side is chosen yet, so this is the first selection and has no back
        // button.
        if (AssemblyCSharp.Constant.Instance.userCamp == 0)
        {
            TagMgr.CampChoice.SetCmapChoice(true);
        }
        else
        {
            TagMgr.CampChoice.SetCmapChoice(false);
        }
    }

    /// <summary>
    /// Only a first selection in a non-debug build starts the tutorial; debug builds and later
    /// changes reset the store if it exists. It destroys the popup that SelectCampChoice created,
    /// so it must run after CreateWaitPopup.
    /// </summary>
    private void SetCampChoice()
    {
        if (isFirstSelect)
        {
            if (Debug.isDebugBuild)
            {
                if (TagMgr.StoreCtl != null)
                {
                    TagMgr.StoreCtl.Reset();
                }
            }
            else
            {
                TagMgr.MainUIMgr.Statr_GameScene_Tutorial();
            }
        }
        else
        {
            if (TagMgr.StoreCtl != null)
            {
                TagMgr.StoreCtl.Reset();
            }
        }
        TagMgr.MainUIMgr.CampChoice_SetActive(false);
        TableMgr.SaveForEncrypt(true);
        Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
        WaitPopup.state = WaitPopup.STATE.None;
    }
    /// <summary>
    /// Labels are refreshed every frame, so a language change shows without reopening the panel.
    /// </summary>
    void LateUpdate()
    {
        campChoiceLabel.text = TableMgr.Text_UIGetText(1);
        theAlliesLabel.text = TableMgr.Text_UIGetText(24);
        theCentralPowersLabel.text = TableMgr.Text_UIGetText(25);
        selectLabel.text = TableMgr.Text_UIGetText(82);
        // Polls the App42 callback. Success continues only while the popup state is still
        // CampChoice, a waiting status keeps polling, and any other code still completes the
        // choice locally.
        if (callBackInsert != null)
        {
            if (callBackInsert.getAttErrorCode() == AssemblyCSharp.Constant.STATUS_SUCCESS)
            {
                callBackInsert = null;
                switch (WaitPopup.state)
                {
                    case WaitPopup.STATE.CampChoice:
                        SetCampChoice();
                        break;
                }
            }
            else if (callBackInsert.getAttErrorCode() == AssemblyCSharp.Constant.STATUS_WATEING)
            {
            }
            else
            {
                callBackInsert = null;
                SetCampChoice();
            }
        }
    }
    

	/// <summary>
	/// Both branches show the same focus objects and hide the select and language objects. Only the
	/// back button differs: it is hidden for a first choice.
	/// </summary>
	public void SetCmapChoice(bool isfirst)
    {
        isFirstSelect = isfirst;
        if (isFirstSelect)
        {
            selectObj.SetActive(false);
            languageObj.SetActive(false);
            TheAllies_focus.SetActive(true);
            TheCentralPowers_focus.SetActive(true);
            backButton.SetActive(false);
        }
        else
        {
            selectObj.SetActive(false);
            languageObj.SetActive(false);
            TheAllies_focus.SetActive(true);
            TheCentralPowers_focus.SetActive(true);
            backButton.SetActive(true);
        }
	}



    
     /// <summary>
     /// Picking a side hides the other side's focus and shows the select confirmation.
     /// </summary>
     public void SelectTheAllies()
    {
        TheAllies_focus.SetActive(true);
        TheCentralPowers_focus.SetActive(false);
        selectObj.SetActive(true);

    }
     public void TheCentralPowers()
     {
         TheAllies_focus.SetActive(false);
         TheCentralPowers_focus.SetActive(true);
         selectObj.SetActive(true);
     }

     public void Back()
     {
         TagMgr.MainUIMgr.CampChoice_SetActive(false);
     }
     public void SelectCampChoice()
     {
         AssemblyCSharp.Constant.Instance.CheckConnect();
         TagMgr.MainUIMgr.CreateWaitPopup();
         WaitPopup.state = WaitPopup.STATE.CampChoice;

         // The focus that is still active decides the side: 1 for allies, 2 for central powers. If
         // both are active, the later check leaves 2.
         if (TheAllies_focus.activeSelf)
         {
             AssemblyCSharp.Constant.Instance.userCamp = 1;
         }
         if (TheCentralPowers_focus.activeSelf)
         {
             AssemblyCSharp.Constant.Instance.userCamp = 2;
         }

         if (Debug.isDebugBuild)
             Debug.Log(AssemblyCSharp.Constant.Instance.userCamp);

         // isConnect is read after CheckConnect; when offline, the choice is completed without a
         // remote save.
         if (AssemblyCSharp.Constant.Instance.isConnect)
         {
             storageService = sp.BuildStorageService();
             storageService.UpdateDocumentByKeyValue(AssemblyCSharp.Constant.Instance.dbName, AssemblyCSharp.Constant.Instance.USER_COLLECTION, AssemblyCSharp.Constant.Instance.userNameKey, AssemblyCSharp.Constant.Instance.userName, AssemblyCSharp.Constant.Instance.GetUserStr(), (callBackInsert = new AssemblyCSharp.StorageResponseInsert()));
         }
         else
         {
             SetCampChoice();
         }

         // Restores both highlights and hides the confirmation, the same look that SetCmapChoice
         // sets.
         TheAllies_focus.SetActive(true);
         TheCentralPowers_focus.SetActive(true);
         selectObj.SetActive(false);
     }
}
