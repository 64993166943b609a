/*
 * Recolors a sprite or UI image through a 256-by-1 lookup texture bound to the material's _SwapTex
 * property. Each base-palette pixel's red channel, scaled to 0-255, picks a lookup cell, and
 * ChangePalette fills those cells from one block of the alternate palette texture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorSwapper
{
	private Texture2D mColorSwapTex;

	private int mNumPalettes;

	private int mColorsInPalette;

	private Color[] mSpriteColors;

	private Color[] mSpriteColorsAlt;

	private SpriteRenderer mSpriteRenderer;

	private Image mUiImage;

	private List<int> RedColorValues = new List<int>();

	public int NumPalettes
	{
		get
		{
			return mNumPalettes;
		}
	}

	/// <summary>
	/// InitColorSwapTex runs after the target is stored because it binds to whichever of the
	/// renderer or image is set. Integer division drops leftover alternate pixels: 10 base colors
	/// and 35 alternate pixels give 3 palettes.
	/// </summary>
	public ColorSwapper(Image image, Texture2D basePaletteLoc, Texture2D paletteAlts)
	{
		mUiImage = image;
		InitColorSwapTex();
		mSpriteColors = basePaletteLoc.GetPixels();
		mSpriteColorsAlt = paletteAlts.GetPixels();
		mNumPalettes = mSpriteColorsAlt.Length / mSpriteColors.Length;
		mColorsInPalette = mSpriteColors.Length;
	}

	public ColorSwapper(SpriteRenderer sprite, Texture2D basePaletteLoc, Texture2D paletteAlts)
	{
		mSpriteRenderer = sprite;
		InitColorSwapTex();
		mSpriteColors = basePaletteLoc.GetPixels();
		mSpriteColorsAlt = paletteAlts.GetPixels();
		mNumPalettes = mSpriteColorsAlt.Length / mSpriteColors.Length;
		mColorsInPalette = mSpriteColors.Length;
	}

	~ColorSwapper()
	{
	}

	public void ChangePalette(int skin)
	{
		if (skin >= mNumPalettes)
		{
			Debug.LogWarning("Tried to change a palette to a skin we don't have");
			return;
		}
		for (int i = 0; i < mSpriteColors.Length; i++)
		{
			// The block offset is (mNumPalettes - 1 - skin) * mColorsInPalette. With 3 palettes of
			// 4 colors, skin 0 reads alternate pixels 8-11 and skin 2 reads pixels 0-3.
			SwapColor(Utility.RoundToInt(mSpriteColors[i].r * 255f), mSpriteColorsAlt[Utility.RoundToInt((float)((mNumPalettes - 1) * mColorsInPalette) - (float)(skin * mColorsInPalette)) + i]);
		}
		mColorSwapTex.Apply();
	}

	/// <summary>
	/// Writes without uploading, so Apply must follow, as ChangePalette does once after its loop.
	/// </summary>
	public void SwapColor(int index, Color color)
	{
		mColorSwapTex.SetPixel(index, 0, color);
	}

	private void InitColorSwapTex()
	{
		// Point filtering keeps cells unblended, and every cell starts as transparent black.
		Texture2D texture2D = new Texture2D(256, 1, TextureFormat.RGBA32, false, false);
		texture2D.filterMode = FilterMode.Point;
		for (int i = 0; i < texture2D.width; i++)
		{
			texture2D.SetPixel(i, 0, new Color(0f, 0f, 0f, 0f));
		}
		texture2D.Apply();
		if (mSpriteRenderer != null)
		{
			mSpriteRenderer.material.SetTexture("_SwapTex", texture2D);
		}
		else
		{
			mUiImage.material.SetTexture("_SwapTex", texture2D);
		}
		mColorSwapTex = texture2D;
	}
}
