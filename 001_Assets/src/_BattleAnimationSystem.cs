/*
 * Drives the battle's camera and fleet animations over a scene hierarchy found by path: an entry
 * camera rig with two alternative animators and an auto-rotate animator, plus attack and defense
 * ship roots whose children are the individual ships. The constructor resolves these references
 * and snapshots every ship, ship root and camera layer at its starting local values. It also hooks
 * touch events on a _CameraMove component to show fleet names after a held drag.
 * PlayEntryAnimation restarts the ships of each requested side and, after the first round, turns
 * that side's formation to follow the opposing side's motion. Reset stops all animators and
 * restores the snapshots so the sequence can run again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class _BattleAnimationSystem
{
    /// <summary>
    /// The serialized fields are assigned by InitRef from fixed child paths, so their values come
    /// from the hierarchy passed to the constructor.
    /// </summary>
    [SerializeField]
    private Transform _cameraRoot;
    [SerializeField]
    [Tooltip("攻方入场相机动画")]
    Animator _aniCameraAtk;
    [SerializeField]
    [Tooltip("攻方入场相机动画")]
    Animator _aniCameraAtk2;
    
    [SerializeField]
    [Tooltip("相机自动旋转动画")]
    Animator _aniCameraAutoRotate;
    [SerializeField]
    [Tooltip("攻方战舰入场动画")]
    private Animator _aniShipAtk;
    [SerializeField]
    [Tooltip("守方战舰入场动画")]
    private Animator _aniShipDef;
    
    [SerializeField]
    [Tooltip("战舰位置节点")]
    private Transform[] _shipRoot;

    /// <summary>
    /// Seconds summed from frame deltaTime across TouchMove events since the last touch down or up,
    /// used to detect a drag held for 0.3 seconds.
    /// </summary>
    private float _touchTime;  //触摸时间

    private _CameraMove _cameraMove;


    #region reset to default
    /// <summary>
    /// Starting local transforms captured once in Awake; indices match AtkShipNodes, DefShipNodes,
    /// _shipRoot and _cameraTransforms respectively, and the reset methods copy them back.
    /// </summary>
    private TransformData[] _atkShipsInit;
    private TransformData[] _defShipsInit;
    private TransformData[] _shipRootInit;

    private Camera _camera;
    private Transform[] _cameraTransforms;
    private TransformData[] _cameraTransformsInit;
    #endregion

    public Transform transform { get; private set; }

    /// <summary>
    /// The steps run in a set order: InitRef must fill _shipRoot and _cameraRoot before Awake
    /// snapshots them, and Start then needs a _CameraMove component on t; a missing camera or a
    /// missing _CameraMove throws from here.
    /// </summary>
    public _BattleAnimationSystem(Transform t)
    {
        transform = t;
        InitRef(t);

        Awake();
        Start();
    }


    void InitRef(Transform t)
    {
        _cameraRoot = t.Find("Camera");
        // The two children of the auto-rotate node carry the two alternative entry camera
        // animators, taken by index 0 and 1, so their sibling order decides which one is the
        // default view.
        Transform cameraAutoRotate = _cameraRoot.Find("Camera_rotate_manu/Camera_rotate_auto").transform;
        _aniCameraAtk = cameraAutoRotate.GetChild(0).GetComponent<Animator>();
        _aniCameraAtk2 = cameraAutoRotate.GetChild(1).GetComponent<Animator>();
        _aniCameraAutoRotate = cameraAutoRotate.GetComponent<Animator>();
        _aniShipAtk = t.Find<Animator>("Atk/atkShips");
        _aniShipDef = t.Find<Animator>("Def/defShips");
        // Index 0 is the attack ship root and index 1 the defense one, each the first child under
        // "Atk" or "Def"; their parents are the nodes that PlayEntryAnimation and Reset rotate.
        _shipRoot = new[] { t.Find("Atk").transform.GetChild(0), t.Find("Def").transform.GetChild(0) };
    }

    void Awake()
    {
        InitShipNodes();
        InitCamera();
    }

    void InitCamera()
    {
        _camera = _cameraRoot.GetComponentInChildren<Camera>();
        if (_camera == null)
        {
            throw new Exception("_camerRoot must have Camera component in children!");
        }

        // Three nested levels are recorded: the root, its first child and that child's first
        // child, so each level's local offset can be restored separately.
        _cameraTransforms = new Transform[3];   // 包含3层transform
        _cameraTransforms[0] = _cameraRoot.transform;
        _cameraTransforms[1] = _cameraRoot.GetChild(0);
        _cameraTransforms[2] = _cameraTransforms[1].GetChild(0);

        // TransformData is a class and SaveTransFormData writes into an existing instance, so each
        // slot is allocated before the save.
        _cameraTransformsInit = new[] { new TransformData(), new TransformData(), new TransformData() };
        for (int i = 0; i < 3; i++)
        {
            SaveTransFormData(_cameraTransforms[i], _cameraTransformsInit[i]);
        }
    }

    void InitShipNodes()
    {
        // Pass 0 handles the attack root and pass 1 the defense root; each root's direct children
        // in sibling order become AtkShipNodes or DefShipNodes, sized by childCount, with a
        // snapshot array of the same length.
        _shipRootInit = new TransformData[2];
        for (int i = 0; i < 2; i++)
        {
            Transform atkShisRoot = _shipRoot[i];
            _shipRootInit[i] = new TransformData();
            SaveTransFormData(atkShisRoot, _shipRootInit[i]);
            var cnt = atkShisRoot.childCount;
            if (i == 0)
            {
                AtkShipNodes = new Transform[cnt];
                _atkShipsInit = new TransformData[cnt];
            }
            else
            {
                DefShipNodes = new Transform[cnt];
                _defShipsInit = new TransformData[cnt];
            }

            for (int j = 0; j < cnt; j++)
            {
                Transform t = atkShisRoot.GetChild(j);
                if (i == 0)
                {
                    AtkShipNodes[j] = t;
                    _atkShipsInit[j] = new TransformData();
                    SaveTransFormData(t, _atkShipsInit[j]);
                }
                else
                {
                    DefShipNodes[j] = t;
                    _defShipsInit[j] = new TransformData();
                    SaveTransFormData(t, _defShipsInit[j]);
                }
            }
        }
    }

    void Start()
    {
        // _CameraMove must sit on the same transform given to the constructor; if it is missing,
        // this throws.
        _cameraMove = transform.GetComponent<_CameraMove>();
        if (_cameraMove == null)
        {
            throw new Exception("_battleAnimationSystem must have _CameraMove component!");
        }
        InitCameraMoveListener();
    }

    void InitCameraMoveListener()
    {
        // Touch down restarts the hold timer so each drag is timed from zero.
        _cameraMove.TouchDown += () =>
        {
            _touchTime = 0f;
        };

        // Name labels appear once per drag, on the move event where the running time first reaches
        // 0.3 seconds. For example, deltas of 0.2 and then 0.2 give totals of 0.2 and then 0.4, so
        // ShowNameText fires on the second move only. The time grows only while move events
        // arrive.
        _cameraMove.TouchMove += () =>
        {
            float oldTime = _touchTime;
            _touchTime += Time.deltaTime;
            if (oldTime < 0.3f && _touchTime >= 0.3f)
            {
                _Battle.Instance.ShowNameText();
            }

        };

        // Releasing resets the timer and hides the labels, whether or not they had been shown.
        _cameraMove.TouchUp += () =>
        {
            _touchTime = 0f;
            _Battle.Instance.HideNameText();
        };
    }

    /// <summary>
    /// Restores local position, rotation and scale, so the result is relative to the node's current
    /// parent.
    /// </summary>
    void ResetTransform(Transform t, TransformData data)
    {
        t.localPosition = data.LocalPosition;
        t.localRotation = data.LocalRotation;
        t.localScale = data.LocalScale;
    }

    void SaveTransFormData(Transform t, TransformData data)
    {
        data.LocalPosition = t.localPosition;
        data.LocalRotation = t.localRotation;
        data.LocalScale = t.localScale;
    }

    /// <summary>
    /// Entries are paired by index, so datas needs at least as many entries as trans; the arrays
    /// built in Awake match in length.
    /// </summary>
    void ResetTransforms(Transform[] trans, TransformData[] datas)
    {
        for (int i = 0; i < trans.Length; i++)
        {
            ResetTransform(trans[i], datas[i]);
        }
    }

    /// <summary>
    /// Side 1 restores the attack root and its ships, and any other value restores the defense
    /// side. AlwaysLookAtNextPosition components on those ships, where present, are reset after the
    /// transforms.
    /// </summary>
    public void ResetShipPosition(int side)
    {
        if (side == 1)
        {
            ResetTransform(_shipRoot[0], _shipRootInit[0]);
            ResetTransforms(AtkShipNodes, _atkShipsInit);
            for (int i = 0; i < AtkShipNodes.Length; i++)
            {
                var alwaysLookAt = AtkShipNodes[i].GetComponent<AlwaysLookAtNextPosition>();
                if (alwaysLookAt != null)
                    alwaysLookAt.Reset();
            }
        }
        else
        {
            ResetTransform(_shipRoot[1], _shipRootInit[1]);
            ResetTransforms(DefShipNodes, _defShipsInit);
            for (int i = 0; i < DefShipNodes.Length; i++)
            {
                var alwaysLookAt = DefShipNodes[i].GetComponent<AlwaysLookAtNextPosition>();
                if (alwaysLookAt != null)
                    alwaysLookAt.Reset();
            }
        }
    }

    /// <summary>
    /// Restores both roots and every ship of both sides to their snapshots, then resets any
    /// AlwaysLookAtNextPosition found on them.
    /// </summary>
    public void ResetShipPosition()
    {
        ResetTransforms(_shipRoot, _shipRootInit);

        //重设节点战舰为 初始本地节点位置
        ResetTransforms(AtkShipNodes, _atkShipsInit);
        ResetTransforms(DefShipNodes, _defShipsInit);

        for (int i = 0; i < AtkShipNodes.Length; i++)
        {
            var alwaysLookAt = AtkShipNodes[i].GetComponent<AlwaysLookAtNextPosition>();
            if (alwaysLookAt != null)
                alwaysLookAt.Reset();
        }
        for (int i = 0; i < DefShipNodes.Length; i++)
        {
            var alwaysLookAt = DefShipNodes[i].GetComponent<AlwaysLookAtNextPosition>();
            if (alwaysLookAt != null)
                alwaysLookAt.Reset();
        }
    }

    void ResetCameraPosition()
    {
        // Puts all three camera layers back to the values saved in Awake.
        ResetTransforms(_cameraTransforms, _cameraTransformsInit);
    }

    //停止所有入场动画播放
    public void StopEntryAnimation()
    {
        // Disabling the animators halts them where they are without restoring any transform; Reset
        // follows this with the snapshot restores.
        _aniCameraAtk.enabled = _aniCameraAtk2.enabled = _aniShipAtk.enabled = _aniShipDef.enabled = false;
    }

    public void StopCameraAutoRotateAnimation()
    {
        _aniCameraAutoRotate.enabled = false;
    }

    public void PlayCameraAutoRotateAnimation()
    {
        // Speed is set back to 1 and the clip restarts from normalized time 0; layer -1 lets the
        // Animator pick the layer that holds that state name.
        _aniCameraAutoRotate.speed = 1.0f;
        _aniCameraAutoRotate.enabled = true;
        _aniCameraAutoRotate.Play("ani_camera_rotate_1", -1, 0);
    }

    void PauseShipMove()
    {
        // Speed 0 freezes each ship's Animator at its current frame while keeping it enabled,
        // unlike StopShipMoveAnimation; ResumeShipMove sets the speed back to 1. Ships without an
        // Animator are skipped.
        for (int i = 0; i < AtkShipNodes.Length; i++)
        {
            var ani = AtkShipNodes[i].GetComponent<Animator>();
            if (ani)
            {
                ani.speed = 0;
            }
        }
        for (int i = 0; i < DefShipNodes.Length; i++)
        {
            var ani = DefShipNodes[i].GetComponent<Animator>();
            if (ani)
            {
                ani.speed = 0;
            }
        }
    }

    void ResumeShipMove()
    {
        for (int i = 0; i < AtkShipNodes.Length; i++)
        {
            var ani = AtkShipNodes[i].GetComponent<Animator>();
            if (ani)
            {
                ani.speed = 1;
            }
        }
        for (int i = 0; i < DefShipNodes.Length; i++)
        {
            var ani = DefShipNodes[i].GetComponent<Animator>();
            if (ani)
            {
                ani.speed = 1;
            }
        }
    }

    Animator GetActiveCameraAnimator()
    {
        // Chooses by the GameObject's own active flag: the first camera animator when it is
        // active, otherwise the second. ResetWatchCamera activates the first and deactivates the
        // second, and SwitchCamera flips both.
        return _aniCameraAtk.gameObject.activeSelf ? _aniCameraAtk : _aniCameraAtk2;
    }

    //停止攻守方战舰移动动画
    public void StopShipMoveAnimation()
    {
        // Disabling, rather than setting speed to zero, leaves each ship where its last frame put
        // it; PlayShipMoveAnimation re-enables them.
        for (int i = 0; i < AtkShipNodes.Length; i++)
        {
            var ani = AtkShipNodes[i].GetComponent<Animator>();
            if (ani != null)
            {
                ani.enabled = false;
            }
        }
        for (int i = 0; i < DefShipNodes.Length; i++)
        {
            var ani = DefShipNodes[i].GetComponent<Animator>();
            if (ani != null)
            {
                ani.enabled = false;
            }
        }
    }
    
    /// <summary>
    /// Side 1 restarts the attack ships' "start" state from the beginning, and any other value
    /// restarts the defense ships. Each Animator is enabled first because StopShipMoveAnimation may
    /// have disabled it.
    /// </summary>
    public void PlayShipMoveAnimation(int side)
    {
        if (side == 1)
        {
            for (int i = 0; i < AtkShipNodes.Length; i++)
            {
                var ani = AtkShipNodes[i].GetComponent<Animator>();
                if (ani != null)
                {
                    ani.enabled = true;
                    ani.Play("start", -1, 0f);
                }
            }
        }
        else
        {
            for (int i = 0; i < DefShipNodes.Length; i++)
            {
                var ani = DefShipNodes[i].GetComponent<Animator>();
                if (ani != null)
                {
                    ani.enabled = true;
                    ani.Play("start", -1, 0f);
                }
            }
        }
    }

    //播放攻守方战舰移动动画
    public void PlayShipMoveAnimation()
    {
        // Applies the same restart as the per-side overload to both fleets.
        for (int i = 0; i < AtkShipNodes.Length; i++)
        {
            var ani = AtkShipNodes[i].GetComponent<Animator>();
            if (ani != null)
            {
                ani.enabled = true;
                ani.Play("start", -1, 0f);
            }
        }
        for (int i = 0; i < DefShipNodes.Length; i++)
        {
            var ani = DefShipNodes[i].GetComponent<Animator>();
            if (ani != null)
            {
                ani.enabled = true;
                ani.Play("start", -1, 0f);
            }
        }
    }

    void ResetWatchCamera()
    {
        // Returns to the default view, with the first camera animator active and the second
        // inactive, so GetActiveCameraAnimator picks the first.
        _aniCameraAtk.gameObject.SetActive(true);
        _aniCameraAtk2.gameObject.SetActive(false);
    }



    /// <summary>
    /// 切换摄像机机位
    /// </summary>
    public void SwitchCamera()
    {
        // Switching is accepted only while dragging is enabled. PlayEntryAnimation turns dragging
        // off on round 0, so the call does nothing until _cameraMove is enabled again. Flipping
        // both flags swaps which animator GetActiveCameraAnimator returns when exactly one is
        // active.
        if (_cameraMove.enabled)
        {
            //当前在拖动
            _aniCameraAtk.gameObject.SetActive(!_aniCameraAtk.gameObject.activeSelf);
            _aniCameraAtk2.gameObject.SetActive(!_aniCameraAtk2.gameObject.activeSelf);
        }
    }


    /// <summary>
    /// Plays one round's entry. Each entry in sides is a fleet number, 2 for defense and any other
    /// value for attack. Round index 0 also starts the camera's battle-start clip and locks camera
    /// dragging.
    /// </summary>
    public float PlayEntryAnimation(List<int> sides, int roundIndex, Action callback = null)
    {
        Animator aniCameraAtk = null;
        bool first = roundIndex == 0;

        if (first)
        {
            aniCameraAtk = GetActiveCameraAnimator();
            aniCameraAtk.enabled = true;
            aniCameraAtk.Play("ani_cam_battle_start", -1, 0);
            _cameraMove.enabled = false;
        }


        // For each side, the ships are reset and restarted before the formation turn and the fleet
        // entry clip, so the entry animator starts from the snapshot positions.
        for (int i = 0; i < sides.Count; i++)
        {
            Animator ani = _aniShipAtk;

            if (sides[i] == 2)
            {
                ani = _aniShipDef;
            }
            ResetShipPosition(sides[i]);
            PlayShipMoveAnimation(sides[i]);

            if (!first)
            {
                // For side 1 this turns the parent of _shipRoot[0] relative to the parent of
                // _shipRoot[1]; for side 2 the indices become 1 and 0.
                var atkShipsParent = _shipRoot[sides[i] - 1].parent;
                var defShipsParent = _shipRoot[2 - sides[i]].parent;
                var eulerAngle = atkShipsParent.localEulerAngles;
                var eulerAngleOther = defShipsParent.localEulerAngles;
                // The yaw follows one fixed ship of the opposing fleet, which needs an Animator
                // and enough children for index 5 or 2 to exist. Its state's normalized time is
                // scaled to degrees.
                Transform ship = DefShipNodes[5];
                if (sides[i] == 2) ship = AtkShipNodes[2];
                AnimatorStateInfo info = ship.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                float curTime = info.normalizedTime * 360f;//动画播放到的时刻位置

                // Worked example: with normalizedTime 0.25, curTime is 90; if the other parent's
                // yaw is 180, the new yaw is 180 - 112.5 - 180 = -112.5. Normalized times above 1
                // in a looping state give angles past 360, which Euler angles wrap.
                eulerAngle.y = eulerAngleOther.y - (curTime + 22.5f) - 180f;

                atkShipsParent.localEulerAngles = eulerAngle;
            }            

            ani.enabled = true;
            ani.Play("ani_ship_battle_start", -1, 0);
        }

        //顺便播放入场声音，为了能自动适配美术动画时间长度，从Animation Clip中获取
        if (Game.Instance != null)
        {
            // The sound is skipped when Game.Instance is null.
            Game.Instance.AudioManager.PlaySound(AudioType.AS_BattldSkill, 34, 1f, 0, 1f, true);
        }

        // Returns the length of the first clip in the active camera animator's controller, on
        // every round even though the camera clip is started only on round 0. The value does not
        // depend on which state was played, and callers can use it to wait for the entry.
        return GetActiveCameraAnimator().runtimeAnimatorController.animationClips[0].length;
    }

    public void Reset()
    {
        // Animators are stopped before the transforms are restored so that none of them writes a
        // later frame over the restored values.
        StopEntryAnimation();
        StopShipMoveAnimation();
        StopCameraAutoRotateAnimation();

        // The formation parents go back to facing each other, with attack yaw 0 and defense yaw
        // 180, undoing the turns made by later-round entries.
        _shipRoot[0].parent.localEulerAngles = Vector3.zero;
        _shipRoot[1].parent.localEulerAngles = new Vector3(0, 180, 0);
        ResetShipPosition();
        ResetCameraPosition();
        ResetWatchCamera();
    }

    /// <summary>
    /// Mutable holder for a local transform; because it is a class, SaveTransFormData fills an
    /// instance in place and ResetTransform reads it.
    /// </summary>
    class TransformData
    {
        public Vector3 LocalPosition;
        public Quaternion LocalRotation;
        public Vector3 LocalScale;
    }

    /// <summary>
    /// Direct children of _shipRoot[0] in sibling order, filled in InitShipNodes;
    /// PlayEntryAnimation reads index 2 of this array.
    /// </summary>
    public Transform[] AtkShipNodes { get; private set; }  //攻方

    /// <summary>
    /// Direct children of _shipRoot[1] in sibling order; PlayEntryAnimation reads index 5 of this
    /// array.
    /// </summary>
    public Transform[] DefShipNodes { get; private set; }  //守方
}
