/*
 * Small internal interfaces for effect objects: canvas and layer hooks, a building scale query,
 * show and hide toggles, and delayed self-destruction. Each one can be implemented on its own.
 */
using UnityEngine;

internal interface IEffectCanvas
{
    void OnCanvas();
}

internal interface IEffectLayer
{
    void OnLayer(int layer);
}

internal interface IEffectScaleBuilding
{
    Vector3 OnScale();
}

internal interface IEffectOnOff
{
    void ShowEffect();
    void HideEffect();
}

internal interface IEffectAutoDestory
{
    void AutoDestory(float delay);
}
