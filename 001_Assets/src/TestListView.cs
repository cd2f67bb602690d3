/*
 * Loads an instance of the pfb_TestListView prefab and uses its first child as the item template
 * for a ListView of MyListItem. It then adds three items, and each item's button shows an alert.
 */
using UnityEngine;
using UnityEngine.UI;


public class TestListView
{
    public static void Test()
    {
        var prefab = JDResources.LoadInstance<GameObject>("pfb_TestListView");
        var tran = prefab.transform;
        // GetChild(0) throws if the instance has no children, so the template must be the first
        // child.
        var itemPrefab = tran.GetChild(0);
        var listView = ListView.Create<MyListItem>(itemPrefab);
        for (int i = 0; i < 3; i++)
        {
            listView.AddItem<MyListItem>();
        }
    }

    public class MyListItem : ListItem
    {
        private Button _btn;
        public override void OnCreate()
        {
            // Btn_ok is found under this item's own transform, so each item's listener is bound to
            // its own button.
            _btn = transform.FindButton("Btn_ok", true);
            _btn.onClick.AddListener(
                () =>
                {
                    Alert.Ok("click button");
                });
        }
    }
}
