/*
 * Single-bit layer values for UI, effects and broadcast effects, each a power of two (32 = 1 <<
 * 5).
 */
using UnityEngine;

public static class CameraLayer
{
    public const int UI = 32;
    public const int Effect = 4096;
    public const int BroadCastEffect = 8192;
}
