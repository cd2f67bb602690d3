/*
 * Chooses and stores the UI language. Init runs once, picking a default among the supported codes
 * and a switch mode from the platform SDK config. It then applies the language saved in
 * PlayerPrefs under lang, or the default when none is saved, saving it. SetLanguage updates both
 * only on change.
 */
using System;
using System.Text;
using I2.Loc;
using Object = UnityEngine.Object;
using UnityEngine;

public static class _LangManager
{
	public static string DefaultLang { get; private set; }

	public static LangSwitchMode LangMode { get; private set; }

	/// <summary>
	/// Exact match in _langCodes first, then a match on the part before the hyphen (zh-TW picks
	/// zh-CN, en-US picks en), else zh-CN. LangMode 0 means multi-language, every other value
	/// single.
	/// </summary>
	private static void LoadSDKConfig()
	{
		P_SDKConfig zalranoSDKConfig = PlatformSdk.GetInstance().GetSDKConfig();

		// init LangCode
		string langCode = string.Empty;
		for (int i = 0; i < _langCodes.Length; i++)
		{
			if (_langCodes[i] == zalranoSDKConfig.DefaultLang)
			{
				langCode = zalranoSDKConfig.DefaultLang;
				break;
			}
		}
		if (string.IsNullOrEmpty(langCode))
		{
			string lang = zalranoSDKConfig.DefaultLang.Split('-')[0].ToLower();
			foreach (string l in _langCodes)
			{
				string a = l.Split('-')[0].ToLower();
				if (a == lang)
				{
					langCode = l;
					break;
				}
			}
		}
		if (string.IsNullOrEmpty(langCode))
		{
			langCode = "zh-CN";
		}
		DefaultLang = langCode;

		// init LangMode
		switch (zalranoSDKConfig.LangMode)
		{
			case 0:
				LangMode = LangSwitchMode.MultiLanguage;
				break;
			case 1:
				LangMode = LangSwitchMode.SingleLanguage;
				break;
			default:
				LangMode = LangSwitchMode.SingleLanguage;
				break;
		}
	}

	private static bool _hasInited;

	public static void Init()
	{
		if (_hasInited)
		{
			return;
		}

		LoadSDKConfig();

		string currLang = LocalizationManager.CurrentLanguageCode;

		// 玩家设置的语言优先
		currLang = PlayerPrefs.GetString("lang");

		if (!string.IsNullOrEmpty(currLang))
		{
			LocalizationManager.CurrentLanguageCode = currLang;
		}
		else
		{
			LocalizationManager.CurrentLanguageCode = DefaultLang;
			PlayerPrefs.SetString("lang", DefaultLang);
		}

		_hasInited = true;
	}
	
	/// <summary>
	/// Any code besides zh-CN and en falls back to zh_cn.
	/// </summary>
	public static string GetCurrentLang()
	{
		switch (GetCurrentLangCode())
		{
			case "zh-CN":
				return "zh_cn";
			case "en":
				return "en_us";
			default:
				return "zh_cn";
		}
	}

	public static string GetCurrentLangCode()
	{
		return LocalizationManager.CurrentLanguageCode;
	}

	/// <summary>
	/// Writes only when nothing is saved yet or the code differs from the saved one.
	/// </summary>
	public static void SetLanguage(string langCode)
	{
		string currLang = PlayerPrefs.GetString("lang");
		if (string.IsNullOrEmpty(currLang))
		{
			LocalizationManager.CurrentLanguageCode = langCode;
			PlayerPrefs.SetString("lang", langCode);
		}
		else if (langCode != currLang)
		{
			LocalizationManager.CurrentLanguageCode = langCode;
			PlayerPrefs.SetString("lang", langCode);
		}
	}

	private static string[] _langCodes = {"zh-CN", "en"};

	/// <summary>
	/// Only the app country US counts as foreign; empty, CN and every other code return false.
	/// </summary>
	public static bool IsForeign()
	{
		string country = PlatformSdk.GetInstance().GetAppCountry();
		if(string.IsNullOrEmpty(country))
		{
			return false;
		}
		switch (country)
		{
			case "CN":
				return false;
			case "US":
				return true;
			default:
				return false;
		}
	}
}
