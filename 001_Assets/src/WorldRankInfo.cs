/*
 * Keeps two paged ranking lists loaded over Rpc: page 1 replaces a list and later pages are
 * appended with Add. Refresh resets both page counters, loads page 1 of the universe list, then
 * page 1 of the galaxy list, and only then calls its callback.
 */
using System;
using LitJson;

[Serializable]
    public class WorldRankInfo : DataModel
    {

        public P_UniverseRankList UniverseRankList { get; set; }
        public P_GalaxyRankList GalaxyRankList { get; set; }

        private int LoadedUniversePage = 1;
        private int LoadedGalaxyPage = 1;


        public void Refresh(Action callback)
        {
            LoadedUniversePage = 1;
            LoadedGalaxyPage = 1;
            // The callback runs once both requests have answered, whether or not either succeeded;
            // the bool results are ignored.
            GetUniverseRank(1, bool1 => { GetGalaxyRank(1, bool2 => { if (callback != null) callback(); }); });

        }

        public void GetUniverseRank(int page, Action<bool> callback)
        {
            Rpc.Send("getServerRankByPage", Json.ToJsonString(page), message =>
            {
                // A first element other than 1 counts as failure: the callback gets false and the
                // stored list is left unchanged.
                if ((int)message[0] != 1)
                {
                    if (callback != null) callback(false);
                    return;
                }
                var list = Rpc.ToObject<P_UniverseRankList>(message[1]);
                if (page == 1)
                    UniverseRankList = list;
                else
                {
                    UniverseRankList.Add(list);
                }

                if (callback != null) callback(true);
            });
        }

        public void GetUniverseRank(Action<bool> callback)
        {
            // Pre-increments the counter, so the first call after Refresh requests page 2.
            GetUniverseRank(++LoadedUniversePage, callback);
        }

        public void GetGalaxyRank(int page, Action<bool> callback)
        {
            Rpc.Send("getWorldPosRankByPage", Json.ToJsonString(page), message =>
            {
                if ((int)message[0] != 1)
                {
                    if (callback != null) callback(false);
                    return;
                }

                var list = Rpc.ToObject<P_GalaxyRankList>(message[1]);
                if (page == 1)
                    GalaxyRankList = list;
                else
                {
                    GalaxyRankList.Add(list);
                }

                if (callback != null) callback(true);
            }, true, true, 0);
        }

        public void GetGalaxyRank(Action<bool> callback)
        {
            // Same paging as the universe overload, so the first call after Refresh requests
            // galaxy page 2.
            GetGalaxyRank(++LoadedGalaxyPage, callback);
        }
}
