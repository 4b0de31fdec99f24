/*
 * Creates an Android Java object and calls its callAgree method when the object starts, then waits
 * for two separate agreement callbacks before calling the logo UI's AgreedNext. Each callback sets
 * its own flag and then checks both, so whichever arrives second moves on, after a three-second
 * coroutine delay when isLoadMoregames is set.
 */
using UnityEngine;
using System.Collections;

public class AgreedVelrovo : MonoBehaviour {

	private AndroidJavaObject _agreejavaObject;
	
	// moregames 로딩이 필요할경우
	[SerializeField]
	private bool isLoadMoregames = false;
	/// <summary>
	/// Both flags must be true before the scene advances, and nothing here resets them.
	/// </summary>
	private bool agreedPerson = false;
	private bool agreedUse = false;

	public void callAgreePopup(){
		
		_agreejavaObject = new AndroidJavaObject("com.velrovo.agreed.Agree");
		_agreejavaObject.Call("callAgree");
	}

	void Start () {
		callAgreePopup();
	}

	void agreedPersonSuccess(string agree){		
		agreedPerson = true;

		if(agreedPerson && agreedUse){
			
			if(isLoadMoregames)
			{
				StartCoroutine(nextSceneAfterMoregameLoad());			
			}else{
				nextScene();
			}
		}		
	}


	void agreedUseSuccess(string agree){	
		agreedUse = true;

		if(agreedPerson && agreedUse){

			if(isLoadMoregames)
			{
				StartCoroutine(nextSceneAfterMoregameLoad());			
			}else{
				nextScene();
			}
		}	
	}

	IEnumerator nextSceneAfterMoregameLoad(){	
		yield return new WaitForSeconds(3.0f);
		nextScene();
	}

	void nextScene(){
		TagMgr.LogoUIMgr.AgreedNext();
	}

	void quitApp(){		
		Application.Quit();
	}
}
