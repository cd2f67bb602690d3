/*
 * A [System.Serializable] tech row whose tname and tdesc are stored raw and translated through
 * Lang.TranslateFromDb on every read. blvneed, tidneed and needitem stay unparsed strings.
 */
using System;
using UnityEngine;

[System.Serializable]
public class cfg_tech{
    public int tid{get;set;}
    public int ttype { get; set; }
    private string _tname;
    public string tname
    {
        get { return Lang.TranslateFromDb(_tname); }
        set { _tname = value; }
    }
    public string blvneed { get; set; }
    public string tidneed { get; set; }
    public int tlv { get; set; }
    public int needtime { get; set; }
    public string needitem { get; set; }
    public int totalstep{get;set;} 
    private string _tdesc;
    public string tdesc
    {
        get { return Lang.TranslateFromDb(_tdesc); }
        set { _tdesc = value; }
    }
    public int tvalue { get; set; }
    public int pos { get; set; }
    public int loc{get;set;} 
    public int ts{get;set;} 
    /// <summary>
    /// Unlike the surrounding auto-properties, this is a plain field that starts at 0 and stays 0
    /// until something assigns it.
    /// </summary>
    public int blvneed2 = 0;
    public int order { get; set; }
    public string icon { get; set; }
}
