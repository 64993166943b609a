using System.Collections.Generic;
using System.IO;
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

    /// <summary>
    /// A sprite of a PNG file, its texture named after the file.
    /// </summary>
    public static Sprite LoadSprite(string path)
    {
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(File.ReadAllBytes(path));
        texture.name = path;
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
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
