/*
 * Builds the recharge tab: one clone of a pay item template per configured pay entry, plus an
 * intimacy banner that shows the shop level and progress toward the next level. OnShow clears old
 * clones, rebuilds the list and redraws the banner. A push listener registered in Awake reloads
 * the shop data and redraws the banner when opcode 2030 arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

    public class _TabPayGold : TabViewBase
    {
        private Text _Intimacy;
        private Slider _intimacyProc;
        private Text _intimacyProcText;
        private _PayItem _itemPfb;
        private Transform _contentSys;
        public override void Awake()
        {
            base.Awake();
            _Intimacy = transform.Find<Text>("Banner/Text_intimacy", true);
            _intimacyProc = transform.Find<Slider>("Banner/Slider_intimacyProc", true);
            _intimacyProcText = transform.Find<Text>("Banner/Slider_intimacyProc/Text_intimacyProcText", true);
            // Wraps the template; SetPayItem clones this template's game object for every entry.
            _itemPfb = new _PayItem(transform.Find("Scroll View/Viewport/PayItemPref"));
            _contentSys = transform.Find<Transform>("Scroll View/Viewport/ContentSys", true);

            EventCenter.Instance.Push.AddListener((opcode,data)=>
            {
                if(2030==opcode)
                {
                    Uinfo.Instance.VipShop.Refresh(() =>
                    {
                        Set_IntimacyInfo();
                    });
                }
            });
        }
        /// <summary>
        /// Holds the entries added by SetPayItem; OnClear empties it along with the clones.
        /// </summary>
        private List<P_Pay> _pays = new List<P_Pay>();
        private void SetPayItem()
        {
             var pays =PayConfig.PayList;
             for(int i=0;i<pays.Length;i++)
             {
              _pays.Add(pays[i]);
              var item = Object.Instantiate(_itemPfb.transform.gameObject,_contentSys);
              // Each clone gets its own _PayItem wrapper and is activated before being filled.
              var p = new _PayItem(item.transform);
              p.transform.gameObject.SetActive(true);
              p.SetInfo(pays[i]);
              p.PlayEffect();
             }
            
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void OnClear()
        {
            _pays.Clear();
            // Destroy is deferred until the end of the frame, so childCount stays fixed and the
            // loop visits every child.
            for (var i = 0; i < _contentSys.childCount; i++)
            {
                Destroy(_contentSys.GetChild(i).gameObject);
            }
        }
        public override void OnShow()
        {
            OnClear();
            SetPayItem();
            Set_IntimacyInfo();
        }
        public void Set_IntimacyInfo()
        {
            var info = Uinfo.Instance.VipShop.GetShopInfo();            
            _Intimacy.text = Lang.Get("亲密度")+" Lv."+info.shop_level;
            // Progress is measured against the experience needed for the next level. For example,
            // shop_exp 150 against 300 sets the label to "150/300" and the slider to 0.5.
            var levelUpExp = Cfg.Shop.GetExp(info.shop_level+1);
            _intimacyProcText.text = info.shop_exp+"/"+levelUpExp;
            _intimacyProc.value = ((float)info.shop_exp)/((float)levelUpExp);
        }
}
