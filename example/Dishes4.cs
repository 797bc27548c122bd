// The host's part of the cooking game's dishes (see Layout).
using UnityEngine;
using static Layout;

public static class Dishes4
{
    public static void Register()
    {
    }
}
