/*
 * Holds player settings and score totals, keeping the persistent ones in PlayerPrefs. Init loads
 * each saved key, and the setter of each persistent field writes to PlayerPrefs at once, while
 * curScore, burgerCount and the auto properties live only in memory. Setting isBgmOn also pushes
 * the volume to SoundManager, but Init assigns the fields directly and so does not.
 */
using System;
using UnityEngine;

public class GameData
{
	#region Constant
	public const string version = "1.9";
	private const string KEY_BEST_SCORE			= "best_score";
	private const string KEY_BEST_BURGER_COUNT	= "best_burger_count";
	private const string KEY_IS_BGM_ON			= "is_bgm_on";
	private const string KEY_IS_FXM_ON			= "is_fxm_on";
	private const string KEY_IS_VIB_ON			= "is_vib_on";
	private const string KEY_PLAY_COUNT			= "play_count";
	private const string KEY_IS_REMOVE_ADS		= "is_remove_ads";
	#endregion

	#region Member Variables
	private bool m_is_bgm_on;
	private bool m_is_fxm_on;
	private bool m_is_vib_on;
	private bool m_is_remove_ads;
	private int m_cur_score;
	private int m_best_score;
	private int m_play_count;
	private int m_best_burger_count;
	private int m_burger_count;
	#endregion

	#region Property
	public bool showFeverHelper { get; set; }
	public bool isBestScore { get; set; }
	public string country { get; set; }
	public double pauseTime { get; set; }
	public int curScore
	{
		get { return m_cur_score; }
		set { m_cur_score = value; }
	}

	public int bestScore
	{
		get { return m_best_score; }
		set 
		{ 
			m_best_score = value;
			// Saved on every assignment with no comparison, so a lower value overwrites the stored
			// best.
			PlayerPrefs.SetInt(KEY_BEST_SCORE, m_best_score);
		}
	}

	public int burgerCount
	{
		get { return m_burger_count; }
		set { m_burger_count = value; }
	}

	public int bestBurgerCount
	{
		get { return m_best_burger_count; }
		set 
		{ 
			m_best_burger_count = value; 
			PlayerPrefs.SetInt(KEY_BEST_BURGER_COUNT, m_best_burger_count);
		}
	}

	public int gameCount { get; set; }

	public int totalBurgerCount { get; set; }

	public bool isBgmOn
	{
		get { return m_is_bgm_on; }
		set
		{
			m_is_bgm_on = value;
			// Convert.ToInt32 maps true to 1 and false to 0; the same number serves as the BGM
			// volume and as the stored flag.
			int val = Convert.ToInt32(m_is_bgm_on);
			SoundManager.Singleton.SetVolumeBGM(val);
			PlayerPrefs.SetInt(KEY_IS_BGM_ON, val);
		}
	}

	public bool isFxmOn
	{
		get { return m_is_fxm_on; }
		set 
		{ 
			m_is_fxm_on = value;
			PlayerPrefs.SetInt(KEY_IS_FXM_ON, Convert.ToInt32(m_is_fxm_on));
		}
	}

	public bool isVibOn
	{
		get { return m_is_vib_on; }
		set 
		{ 
			m_is_vib_on = value; 
			PlayerPrefs.SetInt(KEY_IS_VIB_ON, Convert.ToInt32(m_is_vib_on));
		}
	}

	public bool isRemoveAds
	{
		get { return m_is_remove_ads; }
		set 
		{
			m_is_remove_ads = value;
			PlayerPrefs.SetInt(KEY_IS_REMOVE_ADS, Convert.ToInt32(m_is_remove_ads));
		}
	}

	public int playCount
	{
		get { return m_play_count; }
		set
		{
			m_play_count = value;
			PlayerPrefs.SetInt(KEY_PLAY_COUNT, m_play_count);
		}
	}
	#endregion

	#region Public Method
	public void Init()
	{
		// Missing toggle keys default to true, so a first run starts with music, effects and
		// vibration on.
		if (PlayerPrefs.HasKey(KEY_IS_BGM_ON))
		{
			// Any nonzero stored int reads as true.
			m_is_bgm_on = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_IS_BGM_ON));
		}
		else
		{
			m_is_bgm_on = true;
		}

		if (PlayerPrefs.HasKey(KEY_IS_FXM_ON))
		{
			m_is_fxm_on = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_IS_FXM_ON));
		}
		else
		{
			m_is_fxm_on = true;
		}

		if (PlayerPrefs.HasKey(KEY_IS_VIB_ON))
		{
			m_is_vib_on = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_IS_VIB_ON));
		}
		else
		{
			m_is_vib_on = true;
		}

		// Without a saved key, best score, play count, best burger count and ad removal keep their
		// current values, which are 0 or false on a new instance.
		if (PlayerPrefs.HasKey(KEY_BEST_SCORE))
		{
			m_best_score = PlayerPrefs.GetInt(KEY_BEST_SCORE);
		}

		if (PlayerPrefs.HasKey(KEY_PLAY_COUNT))
		{
			m_play_count = PlayerPrefs.GetInt(KEY_PLAY_COUNT);
		}

		if (PlayerPrefs.HasKey(KEY_BEST_BURGER_COUNT))
		{
			m_best_burger_count = PlayerPrefs.GetInt(KEY_BEST_BURGER_COUNT);
		}

		if (PlayerPrefs.HasKey(KEY_IS_REMOVE_ADS))
		{
			m_is_remove_ads = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_IS_REMOVE_ADS));
		}
	}

	/// <summary>
	/// Only country is reset; settings and scores stay as they are.
	/// </summary>
	public void Uninit()
	{
		this.country = string.Empty;
	}

	public void Update()
	{
	}
	#endregion

	#region Private Function
	/// <summary>
	/// SHA-256 Hashing Module
	/// </summary>
	private string SHA256Hash(string param_data)
	{
		System.Security.Cryptography.SHA256 sha256 = new System.Security.Cryptography.SHA256Managed();
		// ASCII encoding turns each non-ASCII character into '?' before hashing, so inputs
		// differing only in such characters hash alike.
		byte[] hash = sha256.ComputeHash(System.Text.Encoding.ASCII.GetBytes(param_data));

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (byte b in hash)
		{
			// "x2" writes two lowercase hex digits per byte, so the 32-byte digest becomes a
			// 64-character string.
			sb.AppendFormat("{0:x2}", b);
		}
		string secure = sb.ToString();
		return secure;
	}
	#endregion
}
