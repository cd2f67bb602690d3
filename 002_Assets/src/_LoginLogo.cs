/*
 * Adds a language-specific logo prefab under this object one frame after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _LoginLogo : MonoBehaviour {

    void Awake()
    {
        StartCoroutine(DelayInit());
    }

    IEnumerator DelayInit()
    {
        // 等待渠道打赏初始化结束
        yield return null;
        var prefab = JDResources.Load<GameObject>(GetLogoPath());
        var obj = Instantiate(prefab, transform);
        obj.SetActive(true);
    }

    private string GetLogoPath()
    {
        // English maps to Logo_en. Simplified Chinese uses the alternate logo for type "2" and
        // Logo_cn otherwise. Any other language code falls back to Logo_en.
        var langCode = _LangManager.GetCurrentLangCode();
        var logoType = PlatformSdk.GetInstance().GetLogoType();
        switch (langCode)
        {
            case "en":
                return "Logo_en";
            case "zh-CN":
                switch (logoType)
                {
                    case "1":
                        return "Logo_cn";
                    case "2":
                        return "Logo_yinhezhanjian";
                    default:
                        return "Logo_cn";
                }
        }
        return "Logo_en";

    }
}
