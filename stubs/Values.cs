// Stand-in for the Unity engine's value types, not the engine: vectors and rotations hand on to
// System.Numerics; only what the game's scripts call.
using System.Numerics;
using NumericsQuaternion = System.Numerics.Quaternion;
using NumericsVector3 = System.Numerics.Vector3;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero => new Vector2(0, 0);

    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public float magnitude => ((NumericsVector3)this).Length();
    /// <summary>
    /// A zero vector comes out as NaN here; Unity returns zero for a vector shorter than 1e-5.
    /// </summary>
    public Vector3 normalized => NumericsVector3.Normalize(this);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 operator +(Vector3 a, Vector3 b) => (NumericsVector3)a + (NumericsVector3)b;
    public static Vector3 operator -(Vector3 a, Vector3 b) => (NumericsVector3)a - (NumericsVector3)b;
    public static Vector3 operator *(Vector3 a, float d) => (NumericsVector3)a * d;
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    // Equal when closer than 1e-5, as in the engine.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    public static implicit operator NumericsVector3(Vector3 v) => new NumericsVector3(v.x, v.y, v.z);
    public static implicit operator Vector3(NumericsVector3 v) => new Vector3(v.X, v.Y, v.Z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    const float Degrees = System.MathF.PI / 180;
    NumericsQuaternion value;

    Quaternion(NumericsQuaternion value) => this.value = value;

    public static Quaternion identity => new Quaternion(NumericsQuaternion.Identity);
    internal Quaternion inverse => new Quaternion(NumericsQuaternion.Inverse(value));

    // Applied z, then x, then y, as in the engine.
    public static Quaternion Euler(Vector3 euler) =>
        new Quaternion(NumericsQuaternion.CreateFromYawPitchRoll(euler.y * Degrees, euler.x * Degrees, euler.z * Degrees));

    public static Quaternion AngleAxis(float angle, Vector3 axis) =>
        new Quaternion(NumericsQuaternion.CreateFromAxisAngle(NumericsVector3.Normalize(axis), angle * Degrees));

    // Turns (0, 0, 1) to forward, keeping the world's up above.
    public static Quaternion LookRotation(Vector3 forward)
    {
        // A zero forward gives NaN here, where Unity logs a message and returns identity.
        NumericsVector3 ahead = NumericsVector3.Normalize(forward);
        NumericsVector3 right = NumericsVector3.Normalize(NumericsVector3.Cross(NumericsVector3.UnitY, ahead));
        NumericsVector3 up = NumericsVector3.Cross(ahead, right);
        return new Quaternion(NumericsQuaternion.CreateFromRotationMatrix(new Matrix4x4(
            right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, ahead.X, ahead.Y, ahead.Z, 0, 0, 0, 0, 1)));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);
    public static Vector3 operator *(Quaternion rotation, Vector3 point) => NumericsVector3.Transform(point, rotation.value);
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        a = 1;
    }

    public static Color black => new Color(0, 0, 0);
    public static Color white => new Color(1, 1, 1);

    /// <summary>
    /// Exact here; Unity compares colours with a small tolerance.
    /// </summary>
    public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
    public static bool operator !=(Color x, Color y) => !(x == y);

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    // The int range leaves out max; the float range holds both ends.
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000f;
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}
