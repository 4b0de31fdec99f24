/*
 * A global registry. Scene components assign themselves to its public static fields, usually in
 * Start or Awake, and other code reads them from there, so a field stays null until its owner has
 * run that code. The manager properties instead find a GameObject by tag on first access and cache
 * its component. The isX helpers compare a string against fixed tag literals.
 */
using UnityEngine;

/// <summary>
/// Every member shown is static, so all of them work without reaching a Singleton instance.
/// </summary>
public class TagMgr : Singleton<TagMgr>
{
    /// <summary>
    /// Static fields keep their value across scene loads, so each one holds the last component that
    /// assigned itself until another replaces it.
    /// </summary>
    public static AirplaneCtl AirplaneCtl;
    public static LoadingMgr LoadingMgr;
    public static SpotCtl SpotCtl;
    public static TerrainCtl TerrainCtl;
    public static GroundCtl GroundCtl;
    public static AimbarCtl AimbarCtl;

    public static GameMgr GameMgr;

    /// <summary>
    /// Ami reads this camera to project the plane's fire point into screen space.
    /// </summary>
    public static Camera GameUICam;
    public static TouchScreen TouchScreen;
    /// <summary>
    /// The skill buttons assign these in Start before deactivating themselves, so the references
    /// are set even while the buttons are hidden.
    /// </summary>
    public static BtnBomb BtnBomb;
    public static BtnMagnet BtnMagnet;
    public static BtnBoosterUp BtnBoosterUp;

    public static BtnDummy BtnDummy;
    public static BtnGun BtnGun;
    public static BtnMissile BtnMissile;
    public static Ami Ami;
    public static AirPlaneHP AirPlaneHP;

    public static MissionTimer MissionTimer;
    public static MissionInfoCtl MissionInfoCtl;
    public static MissionClear MissionClear;
    public static Landing Landing;

    public static Map Map;

    public static StorePivot StorePivot;
    public static UIGame UIGame;

    public static LogoUIMgr LogoUIMgr;

    /// <summary>
    /// CampChoice assigns this in both Awake and OnEnable.
    /// </summary>
    public static CampChoice CampChoice;

    public static RankingCtl RankingCtl;
    public static RankingNationCtl RankingNationCtl;
    public static RankingNationMyCtl RankingNationMyCtl;
    public static RankingFacebookCtl RankingFacebookCtl;
    public static RankingFacebookIngameCtl RankingFacebookIngameCtl;
    public static RankingIngameCtl RankingIngameCtl;
    
    public static MainPivot MainPivot;
    public static Store Store;
    public static StoreCtl StoreCtl;

    public static MSCloudCtl MSCloudCtl;

    public static Profile Profile;

    public static MyGoogleIABEventListener MyGoogleIABEventListener;
    public static MyStoreKitEventListener MyStoreKitEventListener;

	public static CustomCtl CustomCtl;

    public static PushNotificationAndroid pushAndroid;
    public static PushNotificationiOS pushiOS;


    /// <summary>
    /// BattleZoneOnClick uses this to refresh the pause text after a selection.
    /// </summary>
    public static Pause Pause; 
    public static TopFly TopFly;

    public static FacebookMgr FacebookMgr;
    public static TechLabCtl TechLabCtl;

    /// <summary>
    /// Each helper uses exact, case-sensitive string equality, e.g. isTerrain("terrain") is false.
    /// </summary>
    public static bool isTerrain(string tn) { return "Terrain" == tn; }
    public static bool isNPC(string tn) { return "NPCCtl" == tn; }
    public static bool isAirplane(string tn) { return "AirplaneCtl" == tn; }
    public static bool isDropItem(string tn) { return "DropItemCtl" == tn; }
    public static bool isBullet(string tn) { return "BulletCtl" == tn; }
    public static bool isFence(string tn) { return "Fence" == tn; }
    public static bool isGround(string tn) { return "Ground" == tn; }
    public static bool isObj(string tn) { return "ObjTag" == tn; }
    public static bool isFlyCol(string tn) { return "FlyCol" == tn; }
    public static bool isFlyAllCol(string tn) { return "FlyAllCol" == tn; }

    private static MainUIMgr mainUIMgr;
    /// <summary>
    /// A lazy lookup: whenever the cache reads as null, it finds the object tagged MainUIMgr and
    /// caches that object's component.
    /// </summary>
    public static MainUIMgr MainUIMgr
    {
        get
        {
            // If no tagged object exists, the getter returns null and searches again on the next
            // read. The debug log prints whether or not the search found anything.
            if (mainUIMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainUIMgr");
                if (go)
                {
                    // If the tagged object lacks the component, GetComponent leaves the cache null
                    // as well.
                    mainUIMgr = go.GetComponent<MainUIMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("MainUIMgr Set Instance!");
            }
            return mainUIMgr;
        }
    }
    private static GameUIMgr gameUIMgr;
    public static GameUIMgr GameUIMgr
    {
        get
        {
            if (gameUIMgr == null)
            {
                // Uses the same find-then-cache steps as MainUIMgr, keyed on the GameUIMgr tag.
                GameObject go = GameObject.FindGameObjectWithTag("GameUIMgr");
                if (go)
                {
                    gameUIMgr = go.GetComponent<GameUIMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("MainUIMgr Set Instance!");
            }
            return gameUIMgr;
        }
    }

    /// <summary>
    /// Unlike the lazy managers around it, this is a plain field, so it stays null until some code
    /// assigns it.
    /// </summary>
    public static CameraCtl CameraCtl;

    private static TerrainMgr terrainMgr;
    /// <summary>
    /// TerrainMgr calls DontDestroyOnLoad in its Start, so once found, this cached reference can
    /// stay valid across scene loads.
    /// </summary>
    public static TerrainMgr TerrainMgr
    {
        get
        {

            if (terrainMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("TerrainMgr");
                if (go)
                {
                    terrainMgr = go.GetComponent<TerrainMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("TerrainMgr Set Instance!");
            }
            return terrainMgr;
        }
    }

    /// <summary>
    /// While no object has the tag, every access repeats the tag search.
    /// </summary>
    private static SpotMgr spotMgr;
    public static SpotMgr SpotMgr
    {
        get
        {
            if (spotMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("SpotMgr");
                if (go)
                {
                    spotMgr = go.GetComponent<SpotMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("SpotMgr Set Instance!");
            }
            return spotMgr;
        }
    }

    /// <summary>
    /// The cache is refreshed only when it reads as null, for example after its object is
    /// destroyed.
    /// </summary>
    private static SoundMgr soundMgr;
    public static SoundMgr SoundMgr
    {
        get
        {
            if (soundMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("SoundMgr");
                if (go)
                {
                    soundMgr = go.GetComponent<SoundMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("SoundMgr Set Instance!");
            }
            return soundMgr;
        }
    }

    /// <summary>
    /// If several objects carry the tag, FindGameObjectWithTag returns just one of them.
    /// </summary>
    private static SkyBoxMgr skyBoxMgr;
    public static SkyBoxMgr SkyBoxMgr
    {
        get
        {
            if (skyBoxMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("SkyBoxMgr");
                if (go)
                {
                    skyBoxMgr = go.GetComponent<SkyBoxMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("SkyBoxMgr Set Instance!");
            }
            return skyBoxMgr;
        }
    }

    /// <summary>
    /// The tag string and the component type are both NPCMgr, so renaming either one breaks the
    /// lookup.
    /// </summary>
    private static NPCMgr nPCMgr;
    public static NPCMgr NPCMgr
    {
        get
        {
            if (nPCMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("NPCMgr");
                if (go)
                {
                    nPCMgr = go.GetComponent<NPCMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("NPCMgr Set Instance!");
            }
            return nPCMgr;
        }
    }

    /// <summary>
    /// The same lazy lookup, keyed on the EtcMgr tag.
    /// </summary>
    private static EtcMgr etcMgr;
    public static EtcMgr EtcMgr
    {
        get
        {
            if (etcMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("EtcMgr");
                if (go)
                {
                    etcMgr = go.GetComponent<EtcMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("EtcMgr Set Instance!");
            }
            return etcMgr;
        }
    }

    /// <summary>
    /// The debug log fires only on lookups, not on cached reads.
    /// </summary>
    private static EffectMgr effectMgr;
    public static EffectMgr EffectMgr
    {
        get
        {
            if (effectMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("EffectMgr");
                if (go)
                {
                    effectMgr = go.GetComponent<EffectMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("EffectMgr Set Instance!");
            }
            return effectMgr;
        }
    }

    /// <summary>
    /// DropItemMgr follows the same find-then-cache steps.
    /// </summary>
    private static DropItemMgr dropItemMgr;
    public static DropItemMgr DropItemMgr
    {
        get
        {
            if (dropItemMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("DropItemMgr");
                if (go)
                {
                    dropItemMgr = go.GetComponent<DropItemMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("DropItemMgr Set Instance!");
            }
            return dropItemMgr;
        }
    }

    /// <summary>
    /// Reads made before a BulletMgr-tagged object exists return null without caching anything.
    /// </summary>
    private static BulletMgr bulletMgr;
    public static BulletMgr BulletMgr
    {
        get
        {
            if (bulletMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("BulletMgr");
                if (go)
                {
                    bulletMgr = go.GetComponent<BulletMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("BulletMgr Set Instance!");
            }
            return bulletMgr;
        }
    }


    /// <summary>
    /// Resolved lazily like the other managers, whereas the AirplaneCtl field at the top is set
    /// directly.
    /// </summary>
    private static AirplaneMgr airplaneMgr;
    public static AirplaneMgr AirplaneMgr
    {
        get
        {
            if (airplaneMgr == null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("AirplaneMgr");
                if (go)
                {
                    airplaneMgr = go.GetComponent<AirplaneMgr>();
                }
                if (Debug.isDebugBuild)
                    Debug.Log("AirplaneMgr Set Instance!");
            }
            return airplaneMgr;
        }
    }



}
