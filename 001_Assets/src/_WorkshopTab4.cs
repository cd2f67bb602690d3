/*
 * Fills a list view with workshop production rows. The view is created once over the "Scroll View"
 * child, and each show clears it and refills it inside the callback passed to base.OnShow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
public class _WorkshopTab4 : ProduceTab
{
    private ListView _listViewMatPre;

	public override void OnCreate()
	{
        gameObject.SetActive(true);
        Transform scrollView = transform.Find("Scroll View");
        _listViewMatPre = ListView.Create<_MatPreProduceItem>(scrollView);
	}

	public override void OnShow(int buildingPos)
	{
        // Clearing first stops rows from an earlier show from accumulating.
        _listViewMatPre.Clear();
		base.OnShow(28, 3, delegate
		{
            _produce = Uinfo.Instance.Produce.GetProduceTeam(28);
            int freeTeamNum = _produce.GetFreeTeamNum();
            for (int i = 0; i < _produce.Infos.Count; i++)
            {
                _MatPreProduceItem item = _listViewMatPre.AddItem<_MatPreProduceItem>();
                item.Refresh(_produce.Infos[i]);
            }
            // Empty rows follow the filled ones. For example, 2 entries with 1 free team give 3
            // rows, the last refreshed with null.
            for (int i = 0; i < freeTeamNum; i++)
            {
                _MatPreProduceItem itemEmpty = _listViewMatPre.AddItem<_MatPreProduceItem>();
                itemEmpty.Refresh(null);
            }
		});
	}
}
