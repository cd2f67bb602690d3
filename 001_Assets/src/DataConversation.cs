/*
 * Serves dialogue rows from the table given to Init and fills placeholders in their text from the
 * current player's info. The first read of a row stores its unformatted word in wordTemplates, and
 * each later read restores that text first, because the formatted result is written back onto the
 * shared row. Init clears that store.
 */
using System.Collections.Generic;

public class DataConversation
{
    private Dictionary<int, cfg_dialogue> Data { get; set;}
    private Dictionary<int, string> wordTemplates = new Dictionary<int, string>();
    
    public void Init(Dictionary<int, cfg_dialogue> data)
    {
        Data = data;
        wordTemplates.Clear();
    }

    public cfg_dialogue GetConversationData(int id)
    {
        cfg_dialogue conversation;
        Data.TryGetValue(id, out conversation);
        if (conversation == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_dialogue info, id = " + id);
        }
        
        string template;
        if (!wordTemplates.TryGetValue(id, out template))
        {
            template = conversation.word;
            wordTemplates[id] = template;
        }
        conversation.word = template; 
        
        if (!string.IsNullOrEmpty(conversation.param))
        {
            P_PlayerInfo info = Uinfo.Instance.Player.Info;
            // Each comma-separated token becomes one format argument: "ustate" turns into the
            // state name, "uname" into the player name, and any other token is passed as written.
            // For example, param "uname,ustate" fills {0} with the name and {1} with the state
            // name.
            var strPara = conversation.param.Split(',');
            for (int i = 0; i < strPara.Length; i++)
            {
                switch (strPara[i])
                {
                    case "ustate":
                        strPara[i] = GameText.GetStateName(info.ustate);
                        break;

                    case "uname":
                        strPara[i] = info.uname;
                        break;
                }
            }
            conversation.word = string.Format(conversation.word, strPara);
        }
        return conversation;
    }
}
