/*
 * Display data an item exposes: icon sprite, quality, count, name and description.
 */
using UnityEngine;

public interface IItemForShow
{
    Sprite GetIcon();

    int GetQua();

    int GetCount();

    string GetName();

    string GetDesc();
}
