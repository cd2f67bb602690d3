/*
 * Fetches the server open info once and caches it; later calls pass the cached object to the
 * callback at once, with no request.
 */
using System;

public class ServerInfoOpen : DataModel {
    private P_ServerInfoOpen _info;

    public void GetOrRequest(Action<P_ServerInfoOpen> callback){
        if(_info != null){
            callback(_info);
            return;
        }

        Rpc.SendWithTouchBlocking<P_ServerInfoOpen>("getServerInfoOpen",
         null,
          data => {  
              _info = data;
              callback(_info);
          });
    }
}
