/*
 * Builds a base palette and an alternates texture from hex colours and gives both to a
 * ColorSwapper on a SpriteRenderer and on a UI Image. It selects one skin on each, then prints
 * each material's _SwapTex entry for every base colour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// J6: a palette swap on a SpriteRenderer and on an Image.
/// </summary>
public static class PaletteJob
{
    public static int Run(string[] args)
    {
        int alt = Array.IndexOf(args, "--alt");
        int skinAt = Array.IndexOf(args, "--skin");
        // The first --alt must follow at least one base colour, --skin must follow at least one
        // alternate, and a number must come after --skin. Ranges then slice out the three parts.
        if (alt < 1 || skinAt < alt + 2 || skinAt + 1 >= args.Length)
        {
            Console.Error.WriteLine("usage: palette <base colour...> --alt <colour...> --skin <n>");
            return 2;
        }
        Texture2D basePalette = MakePalette(args[0..alt]);
        Texture2D alternates = MakePalette(args[(alt + 1)..skinAt]);
        int skin = int.Parse(args[skinAt + 1]);

        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        Image image = new GameObject("Image").AddComponent<Image>();
        ColorSwapper spriteSwapper = new ColorSwapper(sprite, basePalette, alternates);
        ColorSwapper imageSwapper = new ColorSwapper(image, basePalette, alternates);
        Console.WriteLine("Palettes in the alternates: " + spriteSwapper.NumPalettes);
        spriteSwapper.ChangePalette(skin);
        imageSwapper.ChangePalette(skin);
        Print("SpriteRenderer", sprite.material, basePalette);
        Print("Image", image.material, basePalette);
        return 0;
    }

    private static Texture2D MakePalette(string[] hexColours)
    {
        // One pixel per colour, in a single row.
        Texture2D texture = new Texture2D(hexColours.Length, 1);
        for (int i = 0; i < hexColours.Length; i++)
        {
            // A leading # is optional; e.g. "#ff8000" gives 0xff8000, split into r 1, g 128/255
            // and b 0, with alpha 1.
            int rgb = int.Parse(hexColours[i].TrimStart('#'), NumberStyles.HexNumber);
            texture.SetPixel(i, 0, new Color((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, 1f));
        }
        return texture;
    }

    private static void Print(string owner, Material material, Texture2D basePalette)
    {
        Texture2D swapTex = (Texture2D)material.GetTexture("_SwapTex");
        Console.WriteLine(owner + " _SwapTex (" + swapTex.width + "x" + swapTex.height + "):");
        foreach (Color baseColour in basePalette.GetPixels())
        {
            // Each base colour is looked up in _SwapTex at the column given by its red byte; e.g.
            // #ff8000 reads pixel (255, 0).
            int red = Utility.RoundToInt(baseColour.r * 255f);
            Console.WriteLine("  [" + red + "] " + Hex(baseColour) + " -> " + Hex(swapTex.GetPixel(red, 0)));
        }
    }

    private static string Hex(Color c)
    {
        // Two lowercase hex digits per channel; alpha is only appended when it is below 1.
        return "#" + Utility.RoundToInt(c.r * 255f).ToString("x2") + Utility.RoundToInt(c.g * 255f).ToString("x2") + Utility.RoundToInt(c.b * 255f).ToString("x2") + (c.a < 1f ? Utility.RoundToInt(c.a * 255f).ToString("x2") : "");
    }
}
