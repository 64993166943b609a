// A stand-in for the game's scripted dialogue scenes, which are not rebuilt: a plain panel naming the event.
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shown until clicked; while shown it is the loader's current scripted scene panel.
/// </summary>
public class ScriptedScenePanel : MonoBehaviour, IPointerClickHandler
{
    public string EventName = "";

    public void OnPointerClick(PointerEventData eventData)
    {
        Destroy(gameObject);
    }
}
