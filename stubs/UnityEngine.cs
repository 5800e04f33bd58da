// Stand-in for the host game's engine.
namespace UnityEngine;

public static class Mathf { public static int Max(int a, int b) => Math.Max(a, b); }
