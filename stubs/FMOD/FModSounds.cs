// Stand-in for the FMOD audio engine wrappers: nothing is played, the event paths are recorded.
using System.Collections.Generic;

public enum VoicePackName
{
    MALE0,
    MALE1,
    FEMALE0,
    FEMALE1
}

public class VoicePack
{
}

public static class FModEvents
{
    public static string ButtonClick = "event:/UI/ButtonClick";
    public static string EnterDungeonClick = "event:/UI/EnterDungeonClick";
    public static string ValkyrieAttackHit = "event:/Combat/ValkyrieAttackHit";
    public static string FemaleTakeDamage0 = "event:/Voice/FemaleTakeDamage0";
}

public class FModSounds
{
    private static FModSounds sInstance;

    public readonly List<string> PlayedEvents = new List<string>();

    public static FModSounds Instance => sInstance ?? (sInstance = new FModSounds());

    public void PlayOneShot(string eventPath)
    {
        PlayedEvents.Add(eventPath);
    }

    public VoicePack GetVoicePack(VoicePackName name)
    {
        return new VoicePack();
    }
}
