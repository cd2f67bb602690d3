// Stand-in for I2 Localization (I2.Loc), written from this project's calls. No language source
// exists in the tree, so every term is missing and GetTermTranslation answers null, as I2 does.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static string s_code = "";
        public static bool IsRight2Left;

        public static string CurrentLanguageCode { get => s_code; set => s_code = value ?? ""; }

        public static string GetTermTranslation(string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreRTLnumbers) => null;

        // I2 reloads its language sources (from Resources and the bundle managers) here; none exist.
        public static void UpdateSources() { }
    }

    public interface IResourceManager_Bundles
    {
        T LoadFromBundle<T>(string path) where T : Object;
    }

    public class ResourceManager : MonoBehaviour
    {
        static ResourceManager s_instance;
        public List<IResourceManager_Bundles> mBundleManagers = new List<IResourceManager_Bundles>();

        // The scene's manager, or a new one on its own object that survives scene loads.
        public static ResourceManager pInstance
        {
            get
            {
                if (!s_instance) s_instance = FindObjectOfType<ResourceManager>();
                if (!s_instance)
                {
                    s_instance = new GameObject("I2ResourceManager").AddComponent<ResourceManager>();
                    DontDestroyOnLoad(s_instance.gameObject);
                }
                return s_instance;
            }
        }
    }

    // Scene scripts of I2 that CLR_StaticRef names only.
    public interface ILocalizationParamsManager { }
    public class AutoChangeCultureInfo : MonoBehaviour { }
    public class CoroutineManager : MonoBehaviour { }
    public class LanguageSource : MonoBehaviour { }
    public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager { }
    public class Localize : MonoBehaviour { }
    public class LocalizeDropdown : MonoBehaviour { }
    public class RegisterGlobalParameters : MonoBehaviour, ILocalizationParamsManager { }
    public class SetLanguage : MonoBehaviour { }
}

namespace I2
{
    public class CoroutineManager : MonoBehaviour { }
}
