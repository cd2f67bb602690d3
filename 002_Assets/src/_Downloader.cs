/*
 * Downloads one URL or a list of URLs in sequence, showing progress on a slider and a byte label.
 * A Download overload sets the expected total and starts a coroutine that stores each request so
 * Update can refresh progress every frame. Each finished request becomes a DownloadResult passed
 * to the caller's callback, and the game object is destroyed afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class _Downloader : MonoBehaviour
{
    [SerializeField] private Slider Slider;

    [SerializeField] private Text Text;

    private UnityWebRequest _webRequest;

    private int _totalBytes;

    /// <summary>
    /// Declared sizes of files already finished in the batch.
    /// </summary>
    private int _doneBytes;

    public class DownloadResult
    {
        public string Error;

        public string Url;

        public byte[] Data;

        public bool ContinueDownloading = true;
    }

    void Update()
    {
        if (_webRequest == null)
        {
            return;
        }
        RefreSlider();
    }

    /// <summary>
    /// Example: sizes {100, 200}, second file at 50 bytes gives (50 + 100) / 300 = 0.5.
    /// </summary>
    private void RefreSlider()
    {
        var currBytes = (long)_webRequest.downloadedBytes + _doneBytes;
        Slider.normalizedValue = (float)currBytes / _totalBytes;
        Text.text = string.Format("{0}B/{1}B", GLobal.NumFormat(currBytes), GLobal.NumFormat(_totalBytes));
    }

    IEnumerator DoDownload(string url, Action<DownloadResult> onFinish)
    {
        _webRequest = UnityWebRequest.Get(url);
        RefreSlider();
        yield return _webRequest.Send();

        try
        {
            var r = CreateDownloadResult(_webRequest);
            onFinish(r);
        }
        finally
        {
            // Runs even if the callback throws, so the object is removed after its single
            // download.
            Destroy(gameObject);
        }
    }

    private DownloadResult CreateDownloadResult(UnityWebRequest req)
    {
        var r = new DownloadResult();
        r.Url = req.url;
        // Transport errors win; a non-200 reply stores its body text as the error, and Data is set
        // only for a 200.
        if (req.isError)
        {
            r.Error = req.error;
        }
        else if (req.responseCode != 200)
        {
            r.Error = req.downloadHandler.text;
        }
        else
        {
            r.Data = _webRequest.downloadHandler.data;
        }
        return r;
    }

    IEnumerator DoDownload(string[] urls, int[] bytes, Func<int, DownloadResult, bool> onOneFinish)
    {
        try
        {
            for (var i = 0; i < urls.Length; ++i)
            {
                var url = urls[i];
                _webRequest = UnityWebRequest.Get(url);
                // The previous file's declared size, not its received byte count, is added once it
                // finishes.
                if (i > 0)
                {
                    _doneBytes += bytes[i - 1];
                }
                RefreSlider();
                yield return _webRequest.Send();
                DownloadResult r = CreateDownloadResult(_webRequest);
                // A false return stops the batch, skipping the remaining files.
                if (onOneFinish != null && !onOneFinish(i, r))
                {
                    break;
                }
            }
        }
        finally
        {
            Destroy(gameObject);
        }
    }

    public void Download(string urlRoot, string[] files, int[] bytes, Func<int, DownloadResult, bool> onOneFinish)
    {
        _totalBytes = 0;
        _doneBytes = 0;
        for (var i = 0; i < bytes.Length; ++i)
        {
            _totalBytes += bytes[i];
        }
        // Keeps the progress division from dividing by zero.
        if (_totalBytes <= 0)
        {
            _totalBytes = 1;
        }
        var urls = new string[files.Length];
        for (int i = 0; i < files.Length; ++i)
        {
            urls[i] = urlRoot + "/" + files[i];
        }
        StartCoroutine(DoDownload(urls, bytes, onOneFinish));
    }

    public void Download(string url, int bytes, Action<DownloadResult> onFinish)
    {
        _totalBytes = bytes;
        if (_totalBytes <= 0)
        {
            _totalBytes = 1;
        }
        StartCoroutine(DoDownload(url, onFinish));
    }
}
