/*
 * Extracts the packaged AssetBundle zip into the writable bundle directory on first run or after a
 * cover install, showing progress on a slider and text. When extraction is done it destroys itself
 * and calls the callback set by SetCallback. Update drives a three-state machine that starts
 * extraction once, waits, and finishes when progress reaches 1. A PlayerPrefs flag records
 * completion so later launches finish at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using System;
using System.Linq;
using System.IO;


public class _AssetsManager : MonoBehaviour
{
    [SerializeField]
    private Text _loadingText;

    [SerializeField]
    private Slider _slider;

    Action _onFinish;


    enum UnZipStatus
    {
        Beginning = 0,  //初始化  
        Running,        //运行  
        Endding,        //结束  
    }

    /// <summary>
    /// Static, so the status is shared by every instance and keeps its value across scene loads;
    /// Start overwrites it each time a manager starts.
    /// </summary>
    static UnZipStatus _assetStatus;
	// Use this for initialization
	void Start () {
        _assetStatus = CheckNeedUncompressAssets() ? UnZipStatus.Beginning : UnZipStatus.Endding;

	}



    static string KeyNeedUncompressAssets = "NeedUncompressAssets";
    /// <summary>
    /// A first or cover install wipes the bundle directory and forces extraction. Otherwise a
    /// missing key counts as "true", and only the exact value "true" asks for extraction.
    /// </summary>
    bool CheckNeedUncompressAssets()
    {
        if (_VersionManager.IsFirstInstall() || _VersionManager.IsCoverInstall())
        {
            ClearOldPackage();
            PlayerPrefs.SetString(KeyNeedUncompressAssets, "true");
            return true;
        }

        switch (PlayerPrefs.GetString(KeyNeedUncompressAssets, "true"))
        {
            case "true":
                return true;
            default:
                return false;
        }
    }



    public void SetCallback(Action callback)
    {
        _onFinish = callback;
    }


	// Update is called once per frame
	void Update () {


        switch (_assetStatus)
        {
            case UnZipStatus.Beginning:
                // Moved to Running before extraction starts, so later frames wait instead of
                // starting a second unzip.
                _assetStatus = UnZipStatus.Running;
                UnZipAssetBundleToWritablePath();
                break;

            case UnZipStatus.Running:
                break;

            case UnZipStatus.Endding:
                // Destroy takes effect at the end of the frame, so the callback below still runs.
                Destroy(gameObject);

                if (_onFinish != null)
                {
                    _onFinish();
                }

                break;
        }

	}


    void OnFinishUnZipAssets()
    {
        // Written only when progress reaches 1, so an interrupted or failed extraction leaves
        // "true" and the next launch extracts again.
        PlayerPrefs.SetString(KeyNeedUncompressAssets, "false");
        _assetStatus = UnZipStatus.Endding;
    }


    void UnZipAssetBundleToWritablePath()
    {
        try
        {

            DirectoryInfo info = new DirectoryInfo(FileStrategy.WritableAssetBundleDir);
            if (!info.Exists)
            {
                info.Create();
            }

            _loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), 0);

            string zipSource = FileStrategy.StreamAssetBundleZipPath;
            // A source containing "://", such as a streaming-assets path inside an Android
            // package, cannot be read with File APIs, so it is fetched through WWW and unzipped
            // from memory.
            if (zipSource.Contains("://"))
            {

                using (WWW www = new WWW(zipSource))
                {
                    while (!www.isDone)
                    {
                    }

                    #region 判断资源加载有无错误

                    if (!string.IsNullOrEmpty(www.error))
                    {
                        throw new Exception(www.error);

                    }
                    #endregion

                    MemoryStream stream = new MemoryStream(www.bytes);
                    StartCoroutine(JDZip.UnZipAsyn(stream, FileStrategy.WritableAssetBundleDir, string.Empty, true, (float process) =>
                    {
                        _slider.value = process;
                        // Progress runs from 0 to 1 and is shown as a whole percent, e.g. 0.456
                        // shows 45.
                        _loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), (int)(process * 100));
                        if (process >= 1)
                        {
                            OnFinishUnZipAssets();
                        }
                    }));
                }
            }

            else
            {
                if (File.Exists(zipSource))
                {
                    StartCoroutine(JDZip.UnZipAsyn(zipSource, FileStrategy.WritableAssetBundleDir, string.Empty, true, (float process) =>
                    {
                        _slider.value = process;
                        _loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), (int)(process * 100));

                        if (process >= 1)
                        {
                            OnFinishUnZipAssets();
                        }
                    }));
                }
            }



        }
        catch (Exception ex)
        {
            // Deletes the partly extracted directory so nothing half written is left, then shows
            // the error and reports it to Bugly.
            GLobal.DeleteDir(FileStrategy.WritableAssetBundleDir);

            Alert.Error(ex.ToString());
            BuglyAgent.ReportException(ex, "解压资源错误");
        }

    }


    void ClearOldPackage()
    {
        GLobal.DeleteDir(FileStrategy.WritableAssetBundleDir);
    }

}
