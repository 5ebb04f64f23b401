// Stand-in for the Unity engine: vectors, rotations and Mathf, on System.Numerics. Not Unity's code.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
}

// Euler angles are degrees, applied z, then x, then y, as in Unity.
public struct Quaternion
{
    N.Quaternion q;

    Quaternion(N.Quaternion q) => this.q = q;

    public static Quaternion identity => new(N.Quaternion.Identity);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);
    public static Quaternion Inverse(Quaternion a) => new(N.Quaternion.Inverse(a.q));

    public static Quaternion Euler(Vector3 e) =>
        new(N.Quaternion.CreateFromYawPitchRoll(e.y * Deg2Rad, e.x * Deg2Rad, e.z * Deg2Rad));

    /// <summary>
    /// In this stub a zero forward vector divides zero by zero and gives NaN angles; Unity instead
    /// returns the identity rotation.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward) =>
        Euler(new Vector3(Degrees(Math.Asin(-forward.y / Vector3.Distance(forward, Vector3.zero))), Degrees(Math.Atan2(forward.x, forward.z)), 0));

    public Vector3 eulerAngles
    {
        get
        {
            Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
            return new(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
        }
    }

    const float Deg2Rad = MathF.PI / 180;
    static float Degrees(double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);
}

public static class Mathf
{
    public static float Max(float a, float b) => Math.Max(a, b);
}
