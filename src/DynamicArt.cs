using UnityEngine;

/// <summary>
/// A piece of art read from the data folder, named after its file.
/// </summary>
public class DynamicArt
{
    public string Name { get; private set; }
    public Sprite Art { get; private set; }

    public DynamicArt(string name, Sprite art)
    {
        Name = name;
        Art = art;
    }
}
