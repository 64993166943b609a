using UnityEngine;

public class PopupManager : MonoBehaviour
{
    public static PopupManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Spawns a popup, hidden until its Show once the caller has filled it.
    /// </summary>
    public GenPop SpawnGenPop(string title, string text, int width, string prefabPath, bool modal)
    {
        GenPop pop = Instantiate(Loader.Instance.LoadAsset(prefabPath), transform).GetComponent<GenPop>();
        pop.Title.SetText(title);
        pop.Text.SetText(text);
        RectTransform rect = (RectTransform)pop.transform;
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
        pop.gameObject.SetActive(false);
        return pop;
    }
}
