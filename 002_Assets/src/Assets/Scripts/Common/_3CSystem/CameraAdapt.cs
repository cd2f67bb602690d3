/*
 * Fixes the attached camera's aspect at 0.5622189 once in Awake and shrinks its viewport into a
 * centered band with equal margins on both sides, left and right or top and bottom, depending on
 * ScreenAdapt.Resolution.
 */
using UnityEngine;

    /// <summary>
    /// 相机适配(分辨率相机的视口裁剪)
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class CameraAdapt: MonoBehaviour
    {
        private Camera _camera;
        void Awake()
        {
            UpdateAspect();
        }


        //分辨率适配 -- 横屏
        void UpdateAspect()
        {
            if (_camera == null)
            {
                _camera = GetComponent<Camera>();
            }
            switch (ScreenAdapt.Resolution)
            {
                case AdaptResolution.Horizontal:
                    _camera.aspect = 0.5622189f;
                    // Margin per side as a fraction of the screen: with ScreenAspect 1.0, widthS ≈
                    // 0.219, so the viewport spans x 0.219 to 0.781.
                    float widthS = (1 - 0.5622189f / ScreenAdapt.ScreenAspect) * 0.5f;
                    _camera.rect = new Rect(widthS, 0, 1 - 2 * widthS, 1);
                    break;

                //分辨率适配 -- 竖屏
                case AdaptResolution.Vertical:
                    _camera.aspect = 0.5622189f;
                    float heightS = (1 - ScreenAdapt.ScreenAspect / 0.5622189f) * 0.5f;
                    _camera.rect = new Rect(0, heightS, 1, 1 - 2 * heightS);
                    break;
                // ScreenScale leaves aspect and viewport untouched.
                case AdaptResolution.ScreenScale:
                    break;
            }
        }
    }
