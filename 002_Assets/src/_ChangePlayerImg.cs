/*
 * Head-icon picker panel. OnShow opens it with the current index highlighted and stores a setter
 * for reporting choices. Each select button marks its icon by toggling the Busy and Free children,
 * then passes its index to that setter.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class _ChangePlayerImg : MonoBehaviour
{
    [SerializeField]
    private Button _btnClose;
    [SerializeField]
    private Button[] _selectBtns;
    [SerializeField]
    private GameObject[] _headIcons;

    public static _ChangePlayerImg Instance;

    private Action<int> _setHeadIconIndex;

    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        InitListener();
    }
    public void OnShow(int headIconIndex,Action<int> setHeadIcon)
    {
        gameObject.SetActive(true);
        InitSelect(headIconIndex);
        _setHeadIconIndex = setHeadIcon;
    }
    private void InitListener()
    {
        _btnClose.onClick.AddListener(() => { gameObject.SetActive(false); });

        for (int i = 0; i < _selectBtns.Length; i++)
        {
            // Copying the loop variable gives each listener its own index. Capturing i directly
            // would make every button report the final loop value.
            int index = i;
            _selectBtns[i].onClick.AddListener(() => { OnSelect(index); });
        }
    }
    private void InitSelect(int index)
    {
        for (int i = 0; i < _headIcons.Length; i++)
        {
            // Only the icon at index shows Free. An index outside the array, such as -1, leaves
            // every icon Busy.
            _headIcons[i].transform.FindChild("Busy").gameObject.SetActive(i != index);
            _headIcons[i].transform.FindChild("Free").gameObject.SetActive(i == index);
        }
    }
    private void OnSelect(int index)
    {
        for (int i = 0; i < _headIcons.Length; i++)
        {
            _headIcons[i].transform.FindChild("Busy").gameObject.SetActive(i != index);
            _headIcons[i].transform.FindChild("Free").gameObject.SetActive(i == index);
        }
        // This assumes OnShow ran first, since the setter is assigned only there. The close button
        // hides the panel without calling it.
        _setHeadIconIndex(index);
    }
    private void OnDestroy()
    {
        Instance = null;
    }
}
