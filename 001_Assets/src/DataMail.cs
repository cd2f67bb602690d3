/*
 * Builds mail titles and bodies from the mail table set by Init. Each mail carries one parameter
 * string split on '&' into groups: group 0 feeds the outer title, 1 the outer description, 2 the
 * inner title and 3 the inner description. CreateMailText splits the chosen group on '$',
 * translates each value and formats the values into the row's template.
 */
using System.Collections.Generic;

public class DataMail
{
    public Dictionary<int, cfg_mail> Data { get; private set; }
    public const int MaxMailsToShow = 10;

    public void Init(Dictionary<int, cfg_mail> data)
    {
        Data = data;
    }

    public cfg_mail GetData(int mtype)
    {
        cfg_mail m;
        Data.TryGetValue(mtype, out m);
        if (m == null)
        {
            throw new KeyNotFoundException("Can't find the mail data, type = " + mtype);
        }
        return m;
    }

    public int GetMailClass(int mtype)
    {
        // Returns the row's type field; an unknown mtype throws in GetData.
        var classType = GetData(mtype).type;
        return classType;
    }

    public bool IsScoutMail(int mtype)
    {
        return mtype == 172 || mtype == 171 || mtype == 174 || mtype == 173;  
        //巡逻完成 手动侦查完成
    }

    public bool IsBattleMail(int mtype)
    {
        // Inclusive range 200 to 270.
        return mtype >= 200 && mtype <= 270;
    }

    /// <summary>
    /// 替换空文本
    /// </summary>
    private string CreateMailText(int index, string mailParams, string format)
    {
        // An empty mailParams leaves no values, so the format is returned unchanged, including any
        // braces. A null string is not treated as empty.
        string[] mailp = new string[0];
        if (mailParams != "")
        {
            string[] groups = mailParams.Split('&');
            // An index beyond the number of '&' groups throws IndexOutOfRangeException.
            mailp = groups[index].Split('$');
        }
        for (int i = 0; i < mailp.Length; i++)
        {
            mailp[i] = Lang.TranslateJsonString(mailp[i]);
        }
        string text = format;

        // Missing arguments up to five are filled with empty strings; for example, group "A$B"
        // formats as (A, B, "", "", ""). More than five values throw.
        switch(mailp.Length)
        {
            case 0:
                break;
            case 1:
                text = string.Format(text, mailp[0], "", "", "", "");
                break;
            case 2:
                text = string.Format(text, mailp[0], mailp[1], "", "", "");
                break;
            case 3:
                text = string.Format(text, mailp[0], mailp[1], mailp[2], "", "");
                break;
            case 4:
                text = string.Format(text, mailp[0], mailp[1], mailp[2], mailp[3], "");
                break;
            case 5:
                text = string.Format(text, mailp[0], mailp[1], mailp[2], mailp[3], mailp[4]);
                break;
            default:
                throw new System.Exception(string.Format("Undefiend mail params count,  mailParams={0} ", mailParams));
        }
        return text;
    }

    private bool IsUndefinedText(string _text)
    {
        // "t_0" counts as undefined text alongside null and empty.
        if (_text == null || _text == "" || _text == "t_0")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the raw out_desc template without any parameter substitution.
    /// </summary>
    public string GetMailOutDesFormat(int mtype)
    {
        cfg_mail m = GetData(mtype);
        if(IsUndefinedText(m.out_desc))
        {
            return m.out_desc;
        }
        return m.out_desc;
    }

    public string GetMailOutTitle(int mtype, string mailParams)
    {
        cfg_mail m = GetData(mtype);
        if (IsUndefinedText(m.out_title))
        {
            return CreateMailText(0, mailParams, m.out_title);
        }

        return CreateMailText(0, mailParams, m.out_title);
    }

    public string GetMailOutDesc(int mtype, string mailParams)
    {
        cfg_mail m = GetData(mtype);
        if (IsUndefinedText(m.out_desc))
        {
            return CreateMailText(1, mailParams, m.out_desc);
        }

        return CreateMailText(1, mailParams, m.out_desc);
    }

    public string GetMailInTitle(int mtype, string mailParams)
    {
        cfg_mail m = GetData(mtype);
        if (m.in_title == "" || m.in_title == "t_0")
        {
            return CreateMailText(2, mailParams, m.in_title);
        }

        return CreateMailText(2, mailParams, m.in_title);
    }

    public string GetMailInDesc(int mtype, string mailParams)
    {
        cfg_mail m = GetData(mtype);
        if (IsUndefinedText(m.in_desc))
        {
            return CreateMailText(3, mailParams, m.in_desc);
        }
     
        return CreateMailText(3, mailParams, m.in_desc);
    }

}
