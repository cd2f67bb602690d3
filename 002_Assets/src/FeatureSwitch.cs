/*
 * Wires a button that flips the active state of each listed GameObject and then relabels the
 * button's child Text as on or off, going by the first object's new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeatureSwitch : MonoBehaviour
{
    public GameObject[] Objs;
    public Button _btn;

    void Start()
    {
        _btn.onClick.AddListener(delegate()
            {
                for (int i = 0; i < Objs.Length; i++)
                {
                    Objs[i].SetActive(!Objs[i].activeSelf);
                }

                // With an empty array nothing toggles and the label keeps its old text.
                if (Objs.Length > 0)
                {
                    var txt = _btn.GetComponentInChildren<Text>();
                    // Objs[0] is read after the toggle, so the label reports the state just set.
                    if (Objs[0].activeSelf)
                    {
                        txt.text = "当前开启";
                    }
                    else
                    {
                        txt.text = "当前关闭";
                    }
                }
                
            });
    }

    void Update()
    {
    }
}
