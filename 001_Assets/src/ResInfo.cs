/*
 * Keeps the player's metal, crystal and energy counts and the tax state in memory. Server calls
 * fill them, and push messages, local additions and a per-second timer keep them current. Refresh
 * loads resources and registers the push handler once. RefreshTax loads tax data and hooks the
 * timer once, after which UpdateTaxCount re-requests tax info through GetGovTaxInfo. Changes are
 * announced through UpdateResInfo and UpdateTaxInfo broadcasts.
 */
using System;

[Serializable]
public class ResInfo: DataModel {
    public P_ResInfo Info { get; private set; }
    bool _hasInited = false;
    public void Refresh(Action onFinish){
        Rpc.Send<P_ResInfo>("getUserResource", null, resInfo => {
            Info = resInfo;

            // The flag stops repeated refreshes from adding the push handler again, which would
            // run it and its broadcast more than once per push.
            if(!_hasInited){
                EventCenter.Instance.Push.AddListener(OnResChangeByPush);
                _hasInited = true;
            }

            EventCenter.Instance.UpdateResInfo.Broadcast(resInfo);

            if(onFinish != null){
                onFinish();
            }
        });
    }

    void OnResChangeByPush(int opCode, string data){
        // Pushes that arrive before the first Refresh response are dropped, since there is no Info
        // to update yet.
        if(Info == null){
            return;
        }

        if(opCode == 2019){
            OnResChange(data);
        }
    }

    void OnResChange(string data){
        // The payload holds absolute totals in metal, crystal, energy order, so "500,120,30" sets
        // the counts to 500, 120 and 30. Payloads with any other number of parts are ignored, and
        // a non-numeric part makes long.Parse throw.
        string[] list = data.Split(',');
        if(list.Length == 3){
            Info.num_metal = long.Parse(list[0]);
            Info.num_crystal = long.Parse(list[1]);
            Info.num_energy = long.Parse(list[2]);
            EventCenter.Instance.UpdateResInfo.Broadcast(Info);
        }
    }

    public long GetResNum(ResType type){
        switch(type){
            case ResType.Metal: return Info.num_metal;
            case ResType.Crystal: return Info.num_crystal;
            case ResType.Energy: return Info.num_energy;
        }
        throw new Exception("Undefiend ResType: " + type);
    }

    public void AddRes(ResType type, int num){
        // A zero change returns before the broadcast so listeners are not woken; negative values
        // subtract.
        if(num == 0){
            return;
        }

        switch(type){
            case ResType.Metal: Info.num_metal += num; break;
            case ResType.Crystal: Info.num_crystal += num; break;
            case ResType.Energy: Info.num_energy += num; break;
        }
        EventCenter.Instance.UpdateResInfo.Broadcast(Info);
    }

    public void Harvest(Action<P_HarvestTax> callback){
        Rpc.SendWithTouchBlocking<P_HarvestTax>("gainTax",
            null,
            data => {
                var items = GlobalUtils.ParseItem(data.get_res);
                // Item ids are cast straight to ResType and zero counts are skipped. The amounts
                // are added silently, and a single UpdateResInfo broadcast follows the loop.
                foreach (var item in items) {
                    var resType = ((ResType)item.id);
                    if(item.count == 0){
                        continue;
                    }
                    AddResWithoutBroadCast(resType, item.count);
                }
                // The response also carries the new tax state, which replaces TaxInfo before
                // UpdateTaxInfo is broadcast.
                TaxInfo = data.u_tax;
                EventCenter.Instance.UpdateResInfo.Broadcast(Info);
                EventCenter.Instance.UpdateTaxInfo.Broadcast();

                if(callback != null){
                    callback(data);
                }
            });
    }

    public P_Tax TaxInfo { get; private set; } 
    bool _hasInitedTax = false;
    public readonly int MaxTaxCount = 12;

    public void RefreshTax(Action callback){
        Rpc.SendWithTouchBlocking<P_Tax>("getGovTaxInfo",
            null,
            data => {
                TaxInfo = data;

                // Unlike GetGovTaxInfo, this path does not broadcast UpdateTaxInfo. The first
                // time, it hooks UpdateTaxCount to the per-second tick.
                if(!_hasInitedTax){
                    TimeManager.Instance.TimePassSecond += UpdateTaxCount;
                    _hasInitedTax = true;
                }

                if(callback != null){
                    callback();
                }
            });
    }

    public void GetGovTaxInfo(Action<P_Tax> callback)
    {
        Rpc.SendWithTouchBlocking<P_Tax>("getGovTaxInfo",
        null,
        data =>
        {
            TaxInfo = data;
            EventCenter.Instance.UpdateTaxInfo.Broadcast();

            if (callback != null)
            {
                callback(data);
            }

        });
    }

    public void AddTaxCount(int count)
    {
        if (TaxInfo == null)
        {
            return;
        }

        TaxInfo.free_count += count;
        // With 11 free and count 3, free_count is capped to 12 and last_ts is reset to 0.
        if (TaxInfo.free_count > MaxTaxCount){
            TaxInfo.free_count = MaxTaxCount;
            TaxInfo.last_ts = 0;
        }
        
        EventCenter.Instance.UpdateTaxInfo.Broadcast();
    }

    public void CreateEmpty()
    {
        Info = new P_ResInfo();
    }

    public void AddResWithoutBroadCast(ResType type, int num)
    {

        if (num == 0)
        {
            return;
        }

        switch (type)
        {
            case ResType.Metal:
                Info.num_metal += num;
                break;
            case ResType.Crystal:
                Info.num_crystal += num;
                break;
            case ResType.Energy:
                Info.num_energy += num;
                break;
        }

    }

    void UpdateTaxCount(long ts){
        // Re-requests once an hour has passed since last_ts while below the cap, so last_ts 1000
        // triggers at ts 4600. The request repeats on each tick while the condition holds.
        if(ts >= TaxInfo.last_ts + 1 * 3600 && TaxInfo.free_count < MaxTaxCount){
            GetGovTaxInfo(null);
        }
    }
}
