using UnityEngine;

public class PopupManager : MonoBehaviour
{
    public static PopupManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public GenPop SpawnGenPop(string title, string text, int width, string prefabPath, bool modal)
    {
        throw new System.NotImplementedException();
    }
}
