/*
 * Checks three separate pieces, each under a fixed UnityEngine.Random seed or a reset engine loop:
 * inn name generation, ColorSwapper's palette lookup texture, and the depth a stage object takes
 * from its height. Palette builds one-row textures whose red channel encodes the pixel index.
 * SwapEntry can therefore read the swap texture at a base colour's red value and compare it with a
 * known alternate pixel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InnPaletteDepthTests
{
    [Fact]
    public void InnNameIsMadeOfTheGivenWords()
    {
        Random.InitState(3);
        InnNamesCollection collection = new InnNamesCollection { Adjectives = new List<string> { "Rusty" }, Nouns = new List<string> { "Anchor" } };
        // With one adjective and one noun, the only thing left to vary is the optional leading
        // The.
        Assert.Matches("^(The )?Rusty Anchor Inn$", collection.GetRandomInnName());
    }

    [Fact]
    public void AboutThreeInFourInnNamesStartWithThe()
    {
        Random.InitState(7);
        InnNamesCollection collection = new InnNamesCollection { Adjectives = new List<string> { "Rusty", "Golden" }, Nouns = new List<string> { "Anchor", "Boar" } };
        int withThe = 0;
        for (int i = 0; i < 2000; i++)
        {
            if (collection.GetRandomInnName().StartsWith("The "))
            {
                withThe++;
            }
        }
        // Between 1400 and 1600 out of 2000 is 70 to 80 percent, around three in four.
        Assert.InRange(withThe, 1400, 1600);
    }

    private static Texture2D Palette(int count, int firstRed)
    {
        Texture2D texture = new Texture2D(count, 1);
        for (int i = 0; i < count; i++)
        {
            // Pixel i gets red (firstRed + i) / 255, so Palette(8, 10) holds reds 10 to 17 and
            // Palette(32, 100) holds reds 100 to 131.
            texture.SetPixel(i, 0, new Color((firstRed + i) / 255f, 0f, 0f, 1f));
        }
        return texture;
    }

    private static Color SwapEntry(Material material, int red)
    {
        // The lookup texture is indexed by the base colour's red byte, so column 10 holds the
        // replacement for the first base entry.
        return ((Texture2D)material.GetTexture("_SwapTex")).GetPixel(red, 0);
    }

    [Fact]
    public void PaletteSwapWritesTheSkinIntoTheLookupTexture()
    {
        EngineLoop.Reset();
        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        UnityEngine.UI.Image image = new GameObject("Image").AddComponent<UnityEngine.UI.Image>();
        Texture2D basePalette = Palette(8, 10);
        Texture2D alternates = Palette(32, 100);

        new ColorSwapper(sprite, basePalette, alternates).ChangePalette(0);
        new ColorSwapper(image, basePalette, alternates).ChangePalette(3);

        // Skin 0 reads from offset 24, skin 3 from 0.
        Assert.Equal(alternates.GetPixel(24, 0), SwapEntry(sprite.material, 10));
        // Red 17 is the eighth base entry, so it maps to alternate pixel 24 + 7 = 31.
        Assert.Equal(alternates.GetPixel(31, 0), SwapEntry(sprite.material, 17));
        Assert.Equal(alternates.GetPixel(0, 0), SwapEntry(image.material, 10));
        // Red 9 is not in the base palette, so its column stays transparent black.
        Assert.Equal(new Color(0f, 0f, 0f, 0f), SwapEntry(image.material, 9));
    }

    [Fact]
    public void LeftoverPixelsStillCountWholePalettesAndAMissingSkinIsRefused()
    {
        EngineLoop.Reset();
        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        ColorSwapper swapper = new ColorSwapper(sprite, Palette(8, 10), Palette(35, 100));
        // 35 pixels over an 8-colour base make 4 whole palettes; the 3 extra pixels do not form a
        // fifth.
        Assert.Equal(4, swapper.NumPalettes);

        // Index 4 is one past the last palette (0 to 3), so nothing is written and the entry stays
        // transparent.
        swapper.ChangePalette(4);
        Assert.Equal(new Color(0f, 0f, 0f, 0f), SwapEntry(sprite.material, 10));
    }

    [Fact]
    public void StageObjectDepthFollowsItsHeight()
    {
        EngineLoop.Reset();
        CharacterStageObjectBase stageObject = new GameObject("Stage").AddComponent<CharacterStageObjectBase>();
        stageObject.transform.position = new Vector3(2f, 3f, 5f);

        EngineLoop.Frame();

        // After one frame z follows the height: y 3 gives 3 * 0.01 = 0.03, which replaces the
        // original 5, and y stays at 3.
        Assert.Equal(0.03f, stageObject.transform.position.z, 5);
        Assert.Equal(3f, stageObject.transform.position.y);
    }
}
