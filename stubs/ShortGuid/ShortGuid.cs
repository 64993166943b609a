// Stand-in for the ShortGuid helper: a Guid written as 22 URL-safe base64 characters.
using System;

public struct ShortGuid
{
    private readonly Guid mGuid;

    public ShortGuid(Guid guid)
    {
        mGuid = guid;
    }

    public ShortGuid(string value)
    {
        mGuid = Decode(value);
    }

    public static ShortGuid NewGuid() => new ShortGuid(Guid.NewGuid());

    public string Value => Encode(mGuid);

    public override string ToString() => Value;

    private static string Encode(Guid guid)
    {
        return Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
    }

    private static Guid Decode(string value)
    {
        if (value == null || value.Length != 22)
        {
            throw new FormatException("A ShortGuid is 22 characters long: '" + value + "'.");
        }
        var guid = new Guid(Convert.FromBase64String(value.Replace("_", "/").Replace("-", "+") + "=="));
        if (Encode(guid) != value)
        {
            throw new FormatException("Not a ShortGuid: '" + value + "'.");
        }
        return guid;
    }

    public static bool operator ==(ShortGuid x, ShortGuid y) => x.mGuid == y.mGuid;

    public static bool operator !=(ShortGuid x, ShortGuid y) => x.mGuid != y.mGuid;

    public static implicit operator ShortGuid(string shortGuid) => new ShortGuid(shortGuid);

    public static implicit operator string(ShortGuid shortGuid) => shortGuid.Value;
}
