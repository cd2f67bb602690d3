/*
 * Caches world-map search results from the "mapSearch" and collection requests and hands them out
 * one entry at a time or in pages. GetPirateInfo and GetResourceInfo replace the cached lists and
 * reset their cursors. GetNextPiratePos and GetNextResPos serve the next cached entry, refetching
 * first when the cache is missing or was fetched for a planet other than the player's current one.
 * RefreshPirateInfo and RefreshResInfo page through the same lists five at a time with separate
 * cursors, the pirate one through a randomized index table rebuilt on each fetch.
 * SetTargetPirateLv drops the pirate cache so the next lookup refetches and prefers that level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class MapSearchInfo : DataModel
{
    public List<P_WorldUnitInfo_sim> PirateList;
    public List<P_WorldUnitInfo_sim> ResList;
    public List<P_WorldUnitInfo_sim> ResListMine;
    public List<P_WorldUnitInfo_sim> PlanetList;
    public List<P_WorldUnitInfo_sim> CollectionList;
    
    /// <summary>
    /// Source for both pirate lookups; null means the next GetNextPiratePos must refetch, which
    /// SetTargetPirateLv forces.
    /// </summary>
    public List<P_WorldUnitInfo_sim> AllPirateList;
    /// <summary>
    /// Permutation of 0..AllPirateList.Count-1, rebuilt on every pirate fetch so its length always
    /// matches the list; RefreshPirateInfo indexes through it.
    /// </summary>
    public int[] RandomPirateList; 
    /// <summary>
    /// AllPirateIndex feeds GetNextPiratePos, CollectPirateIndex feeds RefreshPirateInfo; both go
    /// back to 0 on each fetch.
    /// </summary>
    private int AllPirateIndex;
    private int CollectPirateIndex;

    /// <summary>
    /// Starts empty rather than null; GetNextResPos relies on its planet check, not on null, to
    /// make the first resource search.
    /// </summary>
    public List<P_WorldUnitInfo_sim> AllWildResList = new List<P_WorldUnitInfo_sim>();
    /// <summary>
    /// Planet the pirate list was fetched for; a mismatch with the current planet makes
    /// GetNextPiratePos refetch.
    /// </summary>
    private int PlayerPlanetId = -1;
    /// <summary>
    /// Planet the resource list was fetched for, kept apart from the pirate one. -1 means none yet.
    /// </summary>
    private int ResPlanetId = -1;
    private int AllResIndex;
    private int CollectResIndex;
    /// <summary>
    /// Page size for both Refresh methods.
    /// </summary>
    private readonly int REFRESH_LIST_NUM = 5;
    public int TargetPariteLevel { get; private set; }
    /// <summary>
    /// One shared instance, cleared and refilled by each Refresh call, so a list handed to a
    /// callback changes on the next refresh.
    /// </summary>
    private List<P_WorldUnitInfo_sim> RefreshList = new List<P_WorldUnitInfo_sim>(); 
    /// <summary>
    /// Type 1 fetches pirates, 2 resources, 3 planets; any other value sends nothing and never
    /// calls the callback.
    /// </summary>
    public void GetMapSearchInfo(int type, Action callback)
    {
        if (type == 1)
        {
            this.GetPirateInfo(callback);
        }
        else if (type == 2)
        {
            this.GetResourceInfo(callback);
        }
        else if (type == 3)
        {
            this.GetPlanetInfo(callback);
        }
    }

    public void GetPirateInfo(Action callback = null, int type = 0)
    {
        // The reply is an array: element 0 must be 1 or the handler throws before any state
        // changes, element 1 is the pirate list and element 2 the full pirate pool.
        Rpc.SendWithTouchBlocking("mapSearch", Json.ToJsonString(1, type), delegate(LitJson.JsonData message)
        {
            if ((int)message[0] != 1)
            {
                throw new Exception("mapSearch has wrong!");
            }
            
            PirateList = Rpc.ToObject<List<P_WorldUnitInfo_sim>>(message[1]) ?? new List<P_WorldUnitInfo_sim>();
            AllPirateList = Rpc.ToObject<List<P_WorldUnitInfo_sim>>(message[2]) ?? new List<P_WorldUnitInfo_sim>();
            AllPirateIndex = 0;
            CollectPirateIndex = 0;
            // Rebuilt here so RefreshPirateInfo never indexes past the new list.
            RandomPirateList = GetRandomIntTable(AllPirateList.Count);

            if (callback != null) callback();
        });
    }

    public void GetResourceInfo(Action callback = null)
    {
        Rpc.SendWithTouchBlocking("mapSearch", Json.ToJsonString(2), delegate(LitJson.JsonData message)
        {
            if ((int) message[0] != 1)
            {
                throw new Exception("mapSearch Resource has wrong!");
            }

            ResListMine = Rpc.ToObject<List<P_WorldUnitInfo_sim>>(message[1]) ?? new List<P_WorldUnitInfo_sim>();
            ResList = Rpc.ToObject<List<P_WorldUnitInfo_sim>>(message[2]) ?? new List<P_WorldUnitInfo_sim>();
            AllWildResList = Rpc.ToObject<List<P_WorldUnitInfo_sim>>(message[3]) ?? new List<P_WorldUnitInfo_sim>();
            // Own resources go first, so with 2 own and 3 wild entries the combined list holds 5,
            // the own ones at indices 0 and 1.
            AllWildResList.InsertRange(0, ResListMine);
            AllResIndex = 0;
            CollectResIndex = 0;
            if (callback != null) callback();
        });
    }

    public void GetPlanetInfo(Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_WorldUnitInfo_sim>>("mapSearch", Json.ToJsonString(3), delegate(List<P_WorldUnitInfo_sim> data)
        {
            PlanetList = data;
            if (callback != null) callback();
        });
    }

    /// <summary>
    /// Fills CollectionList, which IsCollected scans.
    /// </summary>
    public void GetCollectionInfo(Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_WorldUnitInfo_sim>>("getMapCollection", null, delegate(List<P_WorldUnitInfo_sim> data)
        {
            CollectionList = data;
            if (callback != null) callback();
        });
    }


    public void RefreshPirateInfo(Action<List<P_WorldUnitInfo_sim>> callback)
    {
        int takeNum = REFRESH_LIST_NUM;
        int capacity = AllPirateList.Count;
        RefreshList.Clear();
        if (capacity != 0)
        {
            // Indices wrap with modulo, so a pool smaller than the page repeats entries: with 3
            // pirates and the cursor at 0 the page reads table slots 0,1,2,0,1 and the cursor
            // becomes 5 % 3 = 2.
            for (var i = CollectPirateIndex; i < takeNum + CollectPirateIndex; i++)
            {
                RefreshList.Add(AllPirateList[RandomPirateList[i % capacity]]);
            }
            
            CollectPirateIndex = (takeNum + CollectPirateIndex) % capacity;
        }
        
        if (callback != null) callback(RefreshList);
    }
    public void RefreshResInfo(Action<List<P_WorldUnitInfo_sim>> callback)
    {
        // Unlike the pirate page this does not wrap: with 12 entries and the cursor at 10 only 2
        // are taken and the cursor becomes 12 % 12 = 0. An empty list gives a zero-length range
        // and leaves the cursor alone.
        var takeNum = UnityEngine.Mathf.Min(REFRESH_LIST_NUM, AllWildResList.Count - CollectResIndex);
        RefreshList.Clear();
        RefreshList.AddRange(AllWildResList.GetRange(CollectResIndex, takeNum));
        if (AllWildResList.Count != 0)
            CollectResIndex = (takeNum + CollectResIndex) % AllWildResList.Count;
        if (callback != null) callback(RefreshList);
    }
    
    
    
    /// <summary>
    /// Linear scan of CollectionList by map coordinates, so it reflects the last GetCollectionInfo
    /// result.
    /// </summary>
    public bool IsCollected(int x, int y)
    {
        for (int i = 0; i < CollectionList.Count; i++)
        {
            var info = CollectionList[i];
            if (info.pos_x == x && info.pos_y == y)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Only sends the request; CollectionList is not touched here, so GetCollectionInfo has to run
    /// again for IsCollected to see the change.
    /// </summary>
    public void AddCollection(int planet_id, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("collectCastle", Json.ToJsonString(planet_id), delegate(P_None data)
        {
            if (callback != null) callback();
        });
    }

    public void RemoveCollection(int planet_id, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("unCollectCastle", Json.ToJsonString(planet_id), delegate(P_None data)
        {
            if (callback != null) callback();
        });
    }

    public void SetTargetPirateLv(int lv)
    {
        TargetPariteLevel = lv;
        // Clearing the cache routes the next GetNextPiratePos through a fresh fetch, where the new
        // level is applied.
        AllPirateList = null;
    }
    
    /// <summary>
    /// Three paths: no cache, cache for the current planet, or cache for another planet; the two
    /// fetching paths share the same selection logic once the reply arrives. With a positive target
    /// level the first pirate whose land_lv matches is returned without moving the cursor; if none
    /// matches, the call recurses with returnDirectResult set, which takes the next pirate in
    /// rotation instead.
    /// </summary>
    public void GetNextPiratePos(Action<P_WorldUnitInfo_sim> callback, bool returnDirectResult = false)
    {
        if (AllPirateList == null)
        {
            GetPirateInfo(() => //need update
            {
                PlayerPlanetId = WorldPosition.GetPlayerPlanetId();
                if (AllPirateList.Count == 0)
                {
                    callback(null);
                    return;
                }

                // Rotation: hand out the entry at the cursor and wrap to 0 after the last, so with
                // 4 pirates the cursor runs 0,1,2,3,0.
                if (TargetPariteLevel <= 0 || returnDirectResult)
                {
                    if (callback != null)
                    {
                        callback(AllPirateList[AllPirateIndex++]);
                        if (AllPirateIndex == AllPirateList.Count)
                            AllPirateIndex = 0;
                    }
                }
                else
                {
                    for (var i = 0; i < AllPirateList.Count; i++)
                    {
                        if (AllPirateList[i].land_lv == TargetPariteLevel)
                        {
                            callback(AllPirateList[i]);
                            return;
                        }
                    }
                    // PlayerPlanetId is set by now, so the recursion takes the cached branch and
                    // rotates.
                    GetNextPiratePos(callback, true);
                }
            });
            return;
        }
        var currentPos = WorldPosition.GetPlayerPlanetId();
        if (PlayerPlanetId == currentPos)
        {
            // An empty cache is refetched once; the retry passes returnDirectResult so a second
            // empty result yields null instead of another fetch.
            if (AllPirateList.Count == 0)
            {
                if (returnDirectResult)
                {
                    callback(null);
                    return;
                }
                GetPirateInfo(() => //need update
                {
                    GetNextPiratePos(callback, true);
                });
                return;
            }

            
            

            if (TargetPariteLevel <= 0 || returnDirectResult)
            {
                if (callback != null)
                {
                    callback(AllPirateList[AllPirateIndex++]);
                    if (AllPirateIndex == AllPirateList.Count)
                        AllPirateIndex = 0;
                }
            }
            else
            {
                for (var i = 0; i < AllPirateList.Count; i++)
                {
                    if (AllPirateList[i].land_lv == TargetPariteLevel)
                    {
                        callback(AllPirateList[i]);
                        return;
                    }
                }
                GetNextPiratePos(callback, true);
            }

        }
        else
        {
            // Player moved to another planet since the last fetch, so the list is replaced before
            // choosing.
            GetPirateInfo(() => //need update
            {
                PlayerPlanetId = currentPos;
                if (AllPirateList.Count == 0)
                {
                    callback(null);
                    return;
                }

                if (TargetPariteLevel <= 0 || returnDirectResult)
                {
                    if (callback != null)
                    {
                        callback(AllPirateList[AllPirateIndex++]);
                        if (AllPirateIndex == AllPirateList.Count)
                            AllPirateIndex = 0;
                    }
                }
                else
                {
                    for (var i = 0; i < AllPirateList.Count; i++)
                    {
                        if (AllPirateList[i].land_lv == TargetPariteLevel)
                        {
                            callback(AllPirateList[i]);
                            return;
                        }
                    }
                    GetNextPiratePos(callback, true);
                }
            });
        }



    }

    /// <summary>
    /// Serves wild resources in list order, own ones first, refetching when the player's planet
    /// differs from ResPlanetId; an empty result yields null.
    /// </summary>
    public void GetNextResPos(Action<P_WorldUnitInfo_sim> callback)
    {
        if (AllWildResList == null)
        {
            GetResourceInfo(() => //need update
            {
                ResPlanetId = WorldPosition.GetPlayerPlanetId();
                if (AllWildResList.Count == 0)
                {
                    if (callback != null) callback(null);
                    return;
                }

                // This path advances the cursor without the wrap check that the other two apply.
                if (callback != null)
                {
                    callback(AllWildResList[AllResIndex++]);
                }
            });
            return;
        }
        // Same planet as the cached list: rotate through it, wrapping the cursor after the last
        // entry.
        var currentPos = WorldPosition.GetPlayerPlanetId();
        if (ResPlanetId == currentPos)
        {
            if (AllWildResList.Count == 0)
            {
                callback(null);
                return;
            }
            
            callback(AllWildResList[AllResIndex++]);
            if (AllResIndex == AllWildResList.Count)
                AllResIndex = 0;
        }
        else
        {
            // currentPos is captured before the request, so ResPlanetId records the planet the
            // search was made from.
            GetResourceInfo(() =>
            {
                ResPlanetId = currentPos;
                if (AllWildResList.Count == 0)
                {
                    if (callback != null) callback(null);
                    return;
                }

                callback(AllWildResList[AllResIndex++]);
                if (AllResIndex == AllWildResList.Count)
                    AllResIndex = 0;
            });
        }


    }
    /// <summary>
    /// Returns 0..capacity-1 reordered by a comparer that answers a random -1 or 0 on each
    /// comparison; capacity 0 gives an empty array.
    /// </summary>
    private int[] GetRandomIntTable(int capacity)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < capacity; i++)
        {
            list.Add(i);
        }

        System.Random ran = new System.Random();
        list.Sort((a, b) => { return ran.Next(-1, 1); });

        return list.ToArray();
    }
    
}
