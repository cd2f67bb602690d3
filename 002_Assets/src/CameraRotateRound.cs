/*
 * Orbits this object around Target's local up axis at Speed degrees per second, keeping its
 * distance.
 */
using UnityEngine;

public class CameraRotateRound : MonoBehaviour
{
    public Transform Target;
    public float Speed = 30;

    void Update()
    {
        var v = Target.InverseTransformDirection(transform.position - Target.position);
        var angal = Target.eulerAngles;
        var deltaAngel = Time.deltaTime * Speed;
        // Target is turned briefly only to rotate the offset, then restored.
        angal.y += deltaAngel;
        Target.eulerAngles = angal;
        var v1 = Target.TransformDirection(v);
        angal.y -= deltaAngel;
        Target.eulerAngles = angal;
        transform.position = Target.position + v1;
    }
}
