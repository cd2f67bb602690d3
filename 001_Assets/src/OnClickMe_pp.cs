/*
 * Panel for the player's own unit. Its entry button is wired in Start and switches to the City
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickMe_pp : NameMe_pp, OnClickPanel
{
    [SerializeField] Button EntryButton;
    public void SetButtonFunction(){
        EntryButton.onClick.AddListener(
            delegate
                {
                _GameSceneManager.Instance.SwitchScene("City");
                }
            );
    }
    private void Start() {
        // AddListener adds a listener on every call, so calling SetButtonFunction again would add
        // a second one.
        SetButtonFunction();
    }
}
