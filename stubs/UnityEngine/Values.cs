// Stand-in for the Unity engine: the plain values, attributes and helpers that the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
    }

    // No renderer here: a colour is known by its name, which is what a run shows.
    public readonly struct Color
    {
        private readonly string name;

        private Color(string name) => this.name = name;

        public static Color yellow => new Color("yellow");
        public static Color red => new Color("red");
        public override string ToString() => name ?? "default";
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random numbers = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive) => numbers.Next(minInclusive, maxExclusive);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
