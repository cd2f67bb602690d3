/*
 * Lets I2 Localization load bundled resources through JDResources by registering one instance of
 * this loader with its resource manager, guarded by a static flag so repeated calls add it only
 * once.
 */
using UnityEngine;
using I2.Loc;

public class MyI2BundleLoader : IResourceManager_Bundles
{

    public static void RegisterABI2Source()
    {
        if (!_registered)
        {
            ResourceManager.pInstance.mBundleManagers.Add(new MyI2BundleLoader());
            LocalizationManager.UpdateSources();
            _registered = true;
        }

    }


#region IResourceManager_Bundles
    public T LoadFromBundle<T>(string path) where T : UnityEngine.Object
    {
        return JDResources.Load<T>(path);
    }
#endregion

    static bool _registered = false;

}
