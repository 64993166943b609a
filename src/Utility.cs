using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers and the TMP sprite tags and colours the UI texts use.
/// </summary>
public static class Utility
{
    public static string CoinAbbrev
    {
        get { return "c"; }
    }

    public static string TimeCostIcon
    {
        get { return "<sprite name=\"timeCostIcon\">"; }
    }

    public static string DefIcon
    {
        get { return "<sprite name=\"defIcon\">"; }
    }

    public static string AttackPwrIcon
    {
        get { return "<sprite name=\"attackIcon\">"; }
    }

    public static string DurabilityIcon
    {
        get { return "<sprite name=\"durabilityIcon\">"; }
    }

    public static string StarIcon
    {
        get { return "<sprite name=\"starIcon\">"; }
    }

    public static string BetterGearColor
    {
        get { return "4a9db5"; }
    }

    /// <summary>
    /// Halves round away from zero, so 220.5 gives 221.
    /// </summary>
    public static int RoundToInt(float value)
    {
        return (int)System.Math.Round(value, System.MidpointRounding.AwayFromZero);
    }

    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
