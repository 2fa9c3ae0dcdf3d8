/*
 * Persists scores, an app-open counter and setting flags to PlayerPrefs through one
 * DontDestroyOnLoad instance. Awake sets the static instance and loads, so every launch increments
 * the counter. SaveData writes the fixed fields back. The generic SaveData and GetData handle
 * other keys for int, string and bool, with booleans stored as 1 or 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserStorage : MonoBehaviour
{
    public int m_nBestScore = 0;
    public int m_nOpenAppCount = 0;
    public bool m_bGPGSingedIn = false;
    public bool m_bIsNoAdsPurchased = false;
    public bool m_bUseSound = true;
    public bool m_bUseMusic = true;

    public Dictionary<string, string> m_dicUserData;

    private static UserStorage m_instance = null;

    public static UserStorage Instance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        // A second copy destroys its GameObject, but Destroy is deferred, so the dictionary setup
        // and LoadData below still run on it.
        if (m_instance == null)
            m_instance = this;
        else
            if (m_instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);

        m_dicUserData = new Dictionary<string, string>();
        LoadData();
    }

    public void LoadData()
    {
        // Missing keys read as 0, so a first launch loads zero scores and false flags. Sound reads as
        // on when its key is missing, as saves made before it was stored lack it.
        m_nBestScore = PlayerPrefs.GetInt("m_nBestScore");
        m_bUseMusic = System.Convert.ToBoolean(PlayerPrefs.GetInt("m_bUseMusic"));
        m_bUseSound = System.Convert.ToBoolean(PlayerPrefs.GetInt("m_bUseSound", 1));
        m_nOpenAppCount = PlayerPrefs.GetInt("m_nOpenAppCount");
        m_bGPGSingedIn = System.Convert.ToBoolean(PlayerPrefs.GetInt("m_bGPGSingedIn"));
        m_bIsNoAdsPurchased = System.Convert.ToBoolean(PlayerPrefs.GetInt("m_bIsNoAdsPurchased"));

        // The counter is bumped in memory only; it reaches PlayerPrefs on the next SaveData call,
        // such as the first-launch one below.
        this.m_nOpenAppCount++;

        // A stored count of 0 becomes 1 here, marking first launch: music and sound are forced on
        // and saved at once.
        if (m_nOpenAppCount == 1)
        {
            m_bUseMusic = true;
            m_bUseSound = true;
            this.SaveData();
        }
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("m_nBestScore", this.m_nBestScore);
        PlayerPrefs.SetInt("m_bUseMusic", System.Convert.ToInt32(m_bUseMusic));
        PlayerPrefs.SetInt("m_bUseSound", System.Convert.ToInt32(m_bUseSound));
        PlayerPrefs.SetInt("m_nOpenAppCount", m_nOpenAppCount);
        PlayerPrefs.SetInt("m_bGPGSingedIn", System.Convert.ToInt32(m_bGPGSingedIn));
        PlayerPrefs.SetInt("m_bIsNoAdsPurchased", System.Convert.ToInt32(m_bIsNoAdsPurchased));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Caches the value's text in m_dicUserData. Only int, string and bool are written to
    /// PlayerPrefs, bool as 1 or 0, yet Save runs for any type.
    /// </summary>
    public void SaveData<T>(string sKey, T pValue)
    {
        //SAVE
        m_dicUserData[sKey] = pValue.ToString();

        //UPDATE TYPE IF NEEDED
        var type = typeof(T);
        if (type == (typeof(System.Int32)))
        {
            PlayerPrefs.SetInt(sKey, System.Convert.ToInt32(pValue));
        }
        else if (type == (typeof(System.String)))
        {
            PlayerPrefs.SetString(sKey, System.Convert.ToString(pValue));
        }
        else if (type == (typeof(System.Boolean)))
        {
            PlayerPrefs.SetInt(sKey, System.Convert.ToInt32(pValue));
        }
        PlayerPrefs.Save();
    }

    //GET VALUE FROM LOCAL BY KEY
    public T GetData<T>(string sKey)
    {
        // Reads PlayerPrefs, not m_dicUserData. A bool comes from the stored int, where 0 converts
        // to false and any other value to true; any other T returns default(T).
        object pReturn = default(T);
        var type = typeof(T);
        if (type == (typeof(System.Int32)))
        {
            pReturn = Convert.ChangeType(PlayerPrefs.GetInt(sKey), typeof(T));
        }
        else if (type == (typeof(System.String)))
        {
            pReturn = Convert.ChangeType(PlayerPrefs.GetString(sKey), typeof(T));
        }
        else if (type == (typeof(System.Boolean)))
        {
            pReturn = Convert.ChangeType(PlayerPrefs.GetInt(sKey), typeof(T));
        }
        return (T)pReturn;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
