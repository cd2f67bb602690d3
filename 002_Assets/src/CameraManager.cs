/*
 * Lazy singleton: the first read of Instance loads the CameraManager prefab "pfb_CameraManager",
 * instantiates it and keeps it alive across scene loads.
 */
using UnityEngine;

public enum CameraType
{
    MainCamera,
    ExtraCamera,
    UICamera,
    DynamicFontCamera,
    UI3DCamera,
    TowerCameraVer1,
}

public class CameraManager : MonoBehaviour
{
    private static CameraManager _instance;

    public static CameraManager Instance
    {
        get
        {
            // Unity's bool check also counts a destroyed instance as missing, so a new copy is
            // created after destruction.
            if (!_instance)
            {
                var go = JDResources.Load<CameraManager>("pfb_CameraManager");
                _instance = Instantiate(go);
                DontDestroyOnLoad(_instance);
            }
            return _instance;
        }

        private set
        {
            _instance = value;
        }
    }

    public Camera Get(CameraType type)
    {
        return null;
    }

    public void Destroy()
    {

    }
}
