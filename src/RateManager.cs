/*
 * Keeps one persistent instance that builds store review links at startup and opens the one for
 * the running platform.
 */
using UnityEngine;

public class RateManager : MonoBehaviour {

    #region CACHED-VARIABLE

    private static RateManager m_instance = null;

    #endregion

    #region PUBLIC-VARIABLE

    public string m_sAndroidAppID;
    public string m_sIOSAppID;

    #endregion

    #region PRIVATE-VARIABLE

    private string m_sIOSRateLink;
    private string m_sAndroidRateLink;

    #endregion

    #region PUBLIC-PROPERTY

    public static RateManager Instance
    {
        get
        {
            return m_instance;
        }
    }

    //GET
    #endregion

    #region UNITY-EVENT

    void Start()
    {
        // The first instance becomes the shared one behind Instance, and later copies destroy
        // their own object.
        if (m_instance == null)
        {
            m_instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // The Android ID is always replaced by the running app's identifier, so only the iOS ID
        // comes from the inspector.
        m_sAndroidAppID = Application.identifier;
        m_sAndroidRateLink = "https://play.google.com/store/apps/details?id=" + m_sAndroidAppID;
        m_sIOSRateLink = "itms-apps://itunes.apple.com/app/id" + m_sIOSAppID;
    }

    //START

    #endregion

    #region VOID-METHOD

    public void OpenRateLink()
    {
        // iOS players get the iOS link, and every other platform, the editor included, gets the
        // Android link built in Start.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(m_sIOSRateLink);
            return;
        }
        Application.OpenURL(m_sAndroidRateLink);
    }

    #endregion

    #region UNITY-EVENT

    void Update()
    {

    }

    //UPDATE

    #endregion
}
