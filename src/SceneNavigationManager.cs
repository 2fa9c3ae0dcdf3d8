/*
 * Keeps one persistent instance that loads scenes by enum value and records the current and
 * previous scene. Values other than Loading index a fixed list of scene names, while Loading uses
 * the name held in m_sLoadingScene. The async path stores its operation, so other code can read
 * SceneAsyncOperation and let the scene activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneNavigationManager : MonoBehaviour
{
    #region CACHED-VARIABLE

    private static SceneNavigationManager m_instance = null;

    #endregion

    #region PUBLIC-VARIABLE

    public GameScene m_eLastScene;
    public GameScene m_eCurrentScene;
    public string m_sLoadingScene = string.Empty;

    #endregion

    #region PRIVATE-VARIABLE

    private AsyncOperation m_pAsyncOperation;
    /// <summary>
    /// An enum value's integer is its index here, so 0 gives MenuScene and 1 gives MainScene; any
    /// other index throws.
    /// </summary>
    private string[] strScenes = { "MenuScene", "MainScene" };
    #endregion

    #region PUBLIC-PROPERTY

    public static SceneNavigationManager Instance
    {
        get { return m_instance; }
    }

    public string sCurrentSceneName
    {
        get
        {
            return m_eCurrentScene == GameScene.Loading ? m_sLoadingScene : strScenes[(int)m_eCurrentScene];
        }
    }

    public AsyncOperation SceneAsyncOperation
    {
        get { return m_pAsyncOperation; }
    }

    #endregion

    #region UNITY-EVENT

    void Start()
    {
        if (m_instance == null)
        {
            m_instance = this;
        }
        else if (m_instance != this)
        {
            Destroy(gameObject);
        }

        m_eLastScene = GameScene.Menu;
        m_eCurrentScene = GameScene.Menu;

        DontDestroyOnLoad(gameObject);
    }

    //START

    #endregion

    #region VOID-METHOD

    public void LoadScene(GameScene eGameScene)
    {
        // The scene being left becomes the last scene before the new one is recorded.
        m_eLastScene = m_eCurrentScene;
        m_eCurrentScene = eGameScene;
        if (eGameScene == GameScene.Loading)
        {
            SceneManager.LoadScene(m_sLoadingScene);
        }
        else
        {
            SceneManager.LoadScene(strScenes[(int)eGameScene]);
        }
    }

    public AsyncOperation LoadSceneAsync(GameScene eGameScene, LoadSceneMode eMode = LoadSceneMode.Single, bool bIsAllowSceneActivate = false)
    {
        m_eLastScene = m_eCurrentScene;
        m_eCurrentScene = eGameScene;
        m_pAsyncOperation = SceneManager.LoadSceneAsync(eGameScene == GameScene.Loading ? m_sLoadingScene : strScenes[(int)eGameScene], eMode);

        // This defaults to false, so the load pauses before activation until a caller sets
        // allowSceneActivation to true through SceneAsyncOperation.
        m_pAsyncOperation.allowSceneActivation = bIsAllowSceneActivate;

        return m_pAsyncOperation;
    }

    #endregion

    #region UNITY-EVENT

    void Update()
    {

    }

    //UPDATE

    #endregion
}
