using UnityEngine;

// Stand-in for the game's combat camera: no camera runs here, so it never animates or focuses;
// it only keeps the object it was told to follow.
public class CameraAnimManager : MonoBehaviour
{
    public static CameraAnimManager Instance;

    public CharacterStageObject FollowedObject { get; private set; }

    public bool IsCombatCameraAnimating
    {
        get { return false; }
    }

    private void Awake()
    {
        Instance = this;
    }

    public bool IsCameraFocusingOnSpot()
    {
        return false;
    }

    public void FollowObject(CharacterStageObject target)
    {
        FollowedObject = target;
    }
}
