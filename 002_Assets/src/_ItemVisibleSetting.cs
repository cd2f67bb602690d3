/*
 * Pairs each button with the item at the same index. A click toggles the item, and the button's
 * label shows the item name, prefixed with "! " while the item is inactive in the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ItemVisibleSetting : MonoBehaviour
{
	[SerializeField]
	private Button[] _buttonList;

	[SerializeField]
	private GameObject[] _itemList;

	private void ShowVisible(int index)
	{
		if (_itemList[index].activeInHierarchy)
		{
			_buttonList[index].GetComponentInChildren<Text>().text = _itemList[index].name;
		}
		else
		{
			_buttonList[index].GetComponentInChildren<Text>().text = "! " + _itemList[index].name;
		}
	}

	private void SetVisible(int index)
	{
		_itemList[index].SetActive(!_itemList[index].activeInHierarchy);

		ShowVisible(index);
	}

	private void Awake()
	{
		for (int i = 0; i < _buttonList.Length; ++i)
		{
			// Copies i so each listener keeps its own index; _itemList needs at least as many
			// entries as _buttonList.
			var index = i;

			ShowVisible(index);
			_buttonList[index].onClick.AddListener(() =>
			{
				SetVisible(index);
			});
		}
	}
}
