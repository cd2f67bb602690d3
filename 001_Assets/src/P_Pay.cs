/*
 * Holds one purchasable entry's fields and exposes them through getters. GetIcon maps the entry id
 * to an icon resource id and loads that sprite from the Item resource folder. GetPriceString joins
 * the currency symbol and the price with a space.
 */
using System.Collections.Generic;
using UnityEngine;


public class P_Pay
{
    public string _name;
    public float _price;
    public string _desc;
    public int _id;
    public int _qua;
    public string _symbol;
    public int _intimacy;

    public string GetName()
    {
        return _name;
    }

    private static readonly Dictionary<int, int> Id2IconDic = new Dictionary<int, int>()
    {
        {20071, 20071},
        {20077, 20077},
        {20078, 20078},
        {20079, 20079},
        {20080, 20080},
        {20081, 20081},
        {20091, 20076},
        {20092, 20077},
        {20093, 20078},
        {20094, 20079},
        {20095, 20080},
        {20096, 20081},
    };

    public Sprite GetIcon()
    {
        // An _id missing from Id2IconDic makes the dictionary indexer throw KeyNotFoundException.
        return JDResources.Load<Sprite>("Item/" + Id2IconDic[_id]);
    }

    public float GetPrice()
    {
        return _price;
    }

    public string GetPriceString()
    {
        return _symbol + " " + _price;
    }

    public string GetDesc()
    {
        return _desc;
    }
    public int GetQua()
    {
        return _qua;
    }
}
