/*
 * Toggles a grid with two buttons that swap places. Pressing the visible-state button hides the
 * grid, pressing the other shows it, and only the button that matches the current state is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGridVisible : MonoBehaviour {

    [SerializeField]
    private Button _btnVisible;
    [SerializeField]
    private Button _btnInvisible;
    [SerializeField]
    private GameObject _objGrid;

    void SetVisible(bool x)
    {
        _objGrid.SetActive(x);
        _btnVisible.gameObject.SetActive(x);
        _btnInvisible.gameObject.SetActive(!x);
    }

    private void Awake()
    {
        _btnVisible.onClick.AddListener(
            delegate
            {
                SetVisible(false);
            }
            );
        _btnInvisible.onClick.AddListener(
           delegate
           {
               SetVisible(true);
           }
           );
    }
}
