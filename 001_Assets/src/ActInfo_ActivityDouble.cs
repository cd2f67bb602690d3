/*
 * Declares an activity info type that adds nothing to ActivityInfo.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ActInfo_ActivityDouble : ActivityInfo
{
}
