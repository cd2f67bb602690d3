/*
 * Holds the ship shop state as one ShipShopData per shop id, combining server fields with item id,
 * prices and ship list from config. ShipShopInfo.Refresh fetches the list, holds Init back until
 * config is loaded, and schedules another refresh just after each pending free-refresh time.
 * GetCostNum works out how a draw is paid for. SendShipShop sends the draw, deducts items or gold
 * locally, shows the reward dialog and updates the unlock values on the senior entry.
 */
using System;
using System.Collections.Generic;

public class ShipShopData {
    public int itemId { get; private set; }
    /// <summary>
    /// Seconds until the free refresh; zero or less means that time has passed.
    /// </summary>
    public long LeftTime {
        get {
            return freshTime - TimeManager.ServerTimestamp;
        }
    }
    public bool free { get; private set; }
    public int id { get; private set; }
    public long freshTime { get; private set; }
    public int drawCount { get; private set; }
    public int drawFreeCount { get; private set; }

    public int price1 { get; private set; }
    public int price10 { get; private set; }

    public int shipPro { get; private set; }
    public int lvPro { get; private set; }
    public bool showNext { get; private set; }
    public void Init(P_ShipShopInfo data){
        InitLocal(data.id);
        id = data.id;
        free = data.free_count;
        freshTime = data.next_free_ts;
        drawCount = data.draw_count;
        drawFreeCount = data.draw_free_count;
        shipPro = data.next_ship_unlock_pro;
        lvPro = data.lv_up_unlock_pro;
        showNext = data.show_next;
    }

    private void InitLocal(int type){
        // Ids missing from config keep item id and prices at 0 and an empty ship list.
        if(!Cfg.ShipShop.ShipDict.ContainsKey(type)){
            return;
        }
        shipList = Cfg.ShipShop.ShipDict[type];
        itemId = Cfg.ShipShop.GetItemId(type);
        price1 = Cfg.ShipShop.GetGold1(type);
        price10 = Cfg.ShipShop.GetGold10(type);
    }

    public void RefreshShipPro(int pro, int lv_pro){
        shipPro = pro;
        lvPro = lv_pro;
    }

    public List<int> shipList = new List<int>();
}

public class ShipShopInfo {
    Dictionary<int, ShipShopData> dataDict = new Dictionary<int, ShipShopData>();

    public Dictionary<int, ShipShopData> DataDict {
        get { return dataDict; }
    }
    public int lowerId { get; private set; }
    public int seniorId { get; private set; }
    public bool showNext { get; private set; }
    public void Init(List<P_ShipShopInfo> data){
        dataDict.Clear();
        foreach(var item in data){
            var info = new ShipShopData();
            info.Init(item);
            dataDict.Add(item.id, info);
            // Init runs on every refresh, so the ContainEvent check keeps one scheduled refresh
            // per time point instead of stacking duplicates. The event is set one second after the
            // free time.
            if(info.LeftTime > 0 && !UpdateManager.Instance.ContainEvent(info.freshTime + 1, RefreshWithoutCb)){
                UpdateManager.Instance.AddEvent(info.freshTime + 1, RefreshWithoutCb);
            }
        }
        // The first two entries, in server order, become the lower and senior shop. With fewer
        // than two entries the previous ids are kept.
        if(data.Count > 1){
            lowerId = data[0].id;
            seniorId = data[1].id;
        }
    }

    public void RefreshWithoutCb(){
        Refresh(null);
    }

    //抽奖道具数量
    public long GetItemCostNum(int id){

        // Reads the shop through Uinfo.Instance.ShipShop rather than this instance. A bag count of
        // 0 or 1 is returned as is; larger counts are clamped to 2–10, so 25 items give 10 and 5
        // give 5.
        var count = Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[id].itemId);
        if(count > 1){
            return Math.Max(2, Math.Min(10,count));
        }
        return count;
    }

    //剩余抽奖次数
    public int GetLeftCount(int type){
        // Counts draws left until the next threshold: first at fixBase, then every fixInc after
        // it. With fixBase 10 and fixInc 20, drawCount 4 gives 6, 10 gives 20 and 35 gives 15. A
        // fixInc of 0 would make % throw.
        var fixBase = Cfg.ShipShop.GetFixBase(type);
        if(dataDict[type].drawCount < fixBase){
            return fixBase - dataDict[type].drawCount;
        }
        var fixInc = Cfg.ShipShop.GetFixInc(type);
        return fixInc - (dataDict[type].drawCount - fixBase) % fixInc;
    }

    //是否锁仓开启
    public bool IsLockActive(){
        return dataDict[seniorId].showNext;
    }

    //锁仓概率
    public int GetLockPro(){
        // Both lock values come from the senior entry and are summed.
        return dataDict[seniorId].lvPro + dataDict[seniorId].shipPro;
    }

    //是否有免费抽奖
    public bool IsLowerAvailable(){
        return IsFree(lowerId);
    }
    
    public bool IsSeniorAvailable(){
        return IsFree(seniorId);
    }

    public bool IsAvailable(){
        return IsLowerAvailable() || IsSeniorAvailable();
    }

    //请求次数
    public void Refresh(Action callback){
        Rpc.SendWithTouchBlocking<List<P_ShipShopInfo>>("getShipShopInfo", null, data => {
            if(Cfg.HasInited){
                Init(data);
                if(callback != null){
                    callback();
                }
            }else{
                // If config is not loaded yet, Init, the callback and the broadcast wait for
                // CfgLoadingFinish.
                EventCenter.Instance.CfgLoadingFinish.AddListener(()=>{
                    Init(data);
                    if(callback != null){
                        callback();
                    }
                    EventCenter.Instance.ShipShopUpdate.Broadcast();
                });
                return;
            }
            EventCenter.Instance.ShipShopUpdate.Broadcast();
            
        });
    }

    public bool IsFree(int id){
        // Throws KeyNotFoundException for an id that Init has not loaded.
        return dataDict[id].free;
    }

    public int GetPrice1(int id){
        // Only even ids use the configured prices; odd ids return a fixed 1, and GetPrice10
        // returns 10.
        if(id % 2 == 0){
            return dataDict[id].price1;
        }
        return 1;
    }

    public int GetPrice10(int id){
        if(id % 2 == 0){
            return dataDict[id].price10;
        }
        return 10;
    }

    public int GetCostNum(int id, int type, ref int count, ref int mode){
        int gold = 0;
        int rawCount = count;
        // 1 占位
        // 2 道具
        // 3 金币
        count = (int)Uinfo.Instance.Bag.GetItemCount(DataDict[id].itemId);
        if(type == 1){
            count = UnityEngine.Mathf.Clamp(count, 1, 10);
            gold = count;
        }else {
            // Type 1 clamps to 1–10 and leaves mode unchanged. Otherwise held items give mode 2,
            // and an empty bag gives mode 3 with gold. For example, 15 items with type 2 yield
            // count 10, mode 2 and a return of 10. With no items, rawCount 10 charges GetGold10
            // for 10 draws, and any other value charges GetGold1 for one.
            if(count > 0){
                mode = 2;
                count = UnityEngine.Mathf.Clamp(count, 1, 10);
                gold = count;
            }else{
                mode = 3;
                if(rawCount == 10){
                    count = 10;
                    gold = Cfg.ShipShop.GetGold10(id);
                }else {
                    count = 1;
                    gold = Cfg.ShipShop.GetGold1(id);
                }
            }
        }
        return gold;
    }

    //下一个
    public int GetNextId(){
        // Shop ids step by 10; -1 means the senior shop is the last one.
        var nextId = seniorId + 10;
        if(nextId > Cfg.ShipShop.MaxId){
            return -1;
        }
        return nextId;
    }

    public void SendShipShop(int id, int type, int mode, int count, Action callback1 = null, Action callback2 = null){
        // The request payload is the JSON array [type, mode, count].
        Rpc.SendWithTouchBlocking<P_ShipShopGet>("drawShip", Json.ToJsonString(new object[]{
            type, mode, count
        }), data => {
            // Mode 1 deducts nothing. Type 1, and type 2 in mode 2, remove count items. Type 2 in
            // any other mode takes the stored gold price for 10 or 1 draws, and other counts
            // deduct nothing.
            if(mode != 1){
                if(type == 1){
                    Uinfo.Instance.AddItem(DataDict[id].itemId, -count);
                } else if(type == 2){
                    if(mode == 2){
                        Uinfo.Instance.AddItem(DataDict[id].itemId, -count);
                    }else{
                        if(count == 10){
                            Uinfo.Instance.Player.AddGold(-dataDict[id].price10);
                        }else if(count == 1){
                            Uinfo.Instance.Player.AddGold(-dataDict[id].price1);
                        }
                    }
                }
            }

            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 22, 1);
            if(callback1 != null){
                callback1();
            }
            // The sales dialog opens only from the reward dialog's close callback, with the draw
            // type cast to MallShipType.
            DialogManager.Show<_D_BoxReward>().OnShow(data.get_items, data.get_ships, data.draw_items, id, type, mode, count, ()=>{
                DialogManager.Show<_D_SpaceSales>().OnShow((MallShipType)type);
            });
            // The new unlock values are applied to the senior entry whatever id was drawn.
            dataDict[seniorId].RefreshShipPro(data.next_ship_unlock_pro, data.lv_up_unlock_pro);
            EventCenter.Instance.ShipShopUpdate.Broadcast();
        });
    }
}

public class P_ShipShopGet{
    //响应内容
    public List<P_Item3> get_items;
    public List<P_ShipInfo> get_ships;
    public string draw_items;
    public int next_ship_unlock_pro;
    public int lv_up_unlock_pro;
}


/// <summary>
/// Server fields of one shop entry, copied into ShipShopData by Init; free_count is a flag, not a
/// count.
/// </summary>
public class P_ShipShopInfo{
    //usr表的uid
    public int uid;
    //是否免费购物
    public bool free_count;
    //下一次免费刷新时间
    public long next_free_ts;
    public int draw_count;
    public int draw_free_count;
    public int id;
    public bool show_next;
	public int lv_up_unlock_pro;
	public int next_ship_unlock_pro;
}
