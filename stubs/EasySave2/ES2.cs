// Stand-in for Easy Save 2's sequential file writer and reader (tagged binary values, read back in order).
using System;
using System.IO;

internal static class ES2Tags
{
    public static byte For(Type t)
    {
        if (t == typeof(int)) return 1;
        if (t == typeof(string)) return 2;
        if (t == typeof(float)) return 3;
        if (t == typeof(bool)) return 4;
        // This stub stores only int, string, float and bool, while Easy Save 2 itself also
        // supports other types such as Unity vectors and collections.
        throw new NotSupportedException("Easy Save stand-in cannot store values of type " + t);
    }
}

public class ES2Writer : IDisposable
{
    private readonly string mPath;
    private readonly MemoryStream mBuffer = new MemoryStream();
    private readonly BinaryWriter mWriter;

    private ES2Writer(string path)
    {
        mPath = path;
        mWriter = new BinaryWriter(mBuffer);
    }

    public static ES2Writer Create(string path) => new ES2Writer(path);

    public void Write<T>(T param)
    {
        byte tag = ES2Tags.For(typeof(T));
        mWriter.Write(tag);
        object value = param;
        switch (tag)
        {
            case 1: mWriter.Write((int)value); break;
            case 2: mWriter.Write((string)value ?? ""); break;
            case 3: mWriter.Write((float)value); break;
            case 4: mWriter.Write((bool)value); break;
        }
    }

    public void Save()
    {
        mWriter.Flush();
        string folder = Path.GetDirectoryName(Path.GetFullPath(mPath));
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(mPath, mBuffer.ToArray());
    }

    public void Dispose()
    {
        mWriter.Dispose();
    }
}

public class ES2Reader : IDisposable
{
    private readonly BinaryReader mReader;

    private ES2Reader(string path)
    {
        mReader = new BinaryReader(new MemoryStream(File.ReadAllBytes(path)));
    }

    public static ES2Reader Create(string path) => new ES2Reader(path);

    public T Read<T>()
    {
        byte expected = ES2Tags.For(typeof(T));
        byte tag = mReader.ReadByte();
        if (tag != expected)
        {
            throw new InvalidDataException("Easy Save stand-in: expected tag " + expected + " for " + typeof(T).Name + " but found " + tag + ".");
        }
        object value = tag switch
        {
            1 => mReader.ReadInt32(),
            2 => mReader.ReadString(),
            3 => mReader.ReadSingle(),
            _ => mReader.ReadBoolean()
        };
        return (T)value;
    }

    public void Dispose()
    {
        mReader.Dispose();
    }
}
