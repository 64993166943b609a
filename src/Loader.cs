/*
 * Serves prefabs by asset path, building each one on first request from a fixed path-to-component
 * table and caching it under an inactive root. Building adds the component, then walks its class
 * chain up to MonoBehaviour. Each public or SerializeField field whose type is a widget type gets
 * a new named child, which is assigned to it, and widget components are built the same way in
 * turn. Callers instantiate the returned prefab and fetch their component from the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hands out prefabs by path. Each prefab is built in code in its plainest form: its component
/// plus one child for each serialized widget field the component has, as the prefab holds them.
/// Prefabs are kept under an inactive root, so only their instances ever wake.
/// </summary>
public class Loader : MonoBehaviour
{
    public static Loader Instance;

    /// <summary>
    /// A path missing from this table makes LoadAsset throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, Type> PrefabTypes = new Dictionary<string, Type>
    {
        { "Prefabs/UI/Popup/PopupButton.prefab", typeof(PopupButtonObject) },
        { "Prefabs/UI/Popup/Popup.prefab", typeof(GenPop) },
        { "Prefabs/UI/City/QuestContractButton.prefab", typeof(QuestContractButton) },
        { "Prefabs/UI/City/QuestListScreen.prefab", typeof(QuestListScreen) },
        { "Prefabs/UI/City/NewQuestNotification.prefab", typeof(NewQuestNotification) },
        { "Prefabs/UI/City/NewBountyNotification.prefab", typeof(NewBountyNotification) },
        { "Prefabs/UI/City/CompleteQuestNotification.prefab", typeof(CompleteQuestNotification) },
        { "Prefabs/UI/City/TavernView.prefab", typeof(TavernView) },
        { "Prefabs/UI/City/PortView.prefab", typeof(PortView) },
        { "Prefabs/UI/MainMenu/DifficultyOptionsScreen.prefab", typeof(DifficultyOptionsScreen) },
        { "Prefabs/UI/Inventory/ItemDescriptionCondensedHover.prefab", typeof(ItemDescriptionCondensedHover) },
        { "Prefabs/UI/Inventory/ItemDescriptionDetailsComponent.prefab", typeof(ItemDescriptionDetailsComponent) },
        { "Prefabs/Combat/HexPrefabs/PartialLineOfSight.prefab", typeof(PartialLoSBlockedCell) },
    };

    /// <summary>
    /// Only exact type matches count, so a field typed as a subclass or base of one of these is
    /// left unset.
    /// </summary>
    private static readonly Type[] WidgetTypes =
    {
        typeof(TextMeshProUGUI), typeof(Image), typeof(Button), typeof(RectTransform), typeof(GameObject),
        typeof(TextSelector), typeof(TextInput), typeof(InvItemGraphic)
    };

    private GameObject mPrefabRoot;
    private Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

    private void Awake()
    {
        Instance = this;
        mPrefabRoot = new GameObject("Prefabs");
        // Inactive so the built prefabs never run Awake or OnEnable; only copies instantiated
        // under active parents do.
        mPrefabRoot.SetActive(false);
    }

    public GameObject LoadAsset(string path)
    {
        GameObject prefab;
        // Rebuilds when the cached prefab was destroyed, since Unity's null check is true for
        // destroyed objects.
        if (!mPrefabs.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = ((Component)Build(PrefabTypes[path], Path.GetFileNameWithoutExtension(path), mPrefabRoot.transform)).gameObject;
            mPrefabs[path] = prefab;
        }
        return prefab;
    }

    private static object Build(Type type, string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        // A GameObject field receives the new child object itself.
        if (type == typeof(GameObject))
        {
            return go;
        }
        if (type == typeof(RectTransform))
        {
            return go.transform;
        }
        Component component = go.AddComponent(type);
        // Walks up to MonoBehaviour without including it, so fields declared in intermediate base
        // classes are wired too; DeclaredOnly keeps each field from being visited twice.
        for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                // A public Image field named Icon would get a child named Icon carrying an Image,
                // while a field named ButtonPrefab stays unset.
                if (serialized && Array.IndexOf(WidgetTypes, field.FieldType) >= 0 && !field.Name.EndsWith("Prefab"))
                {
                    // Recursive: an InvItemGraphic field gets its own Icon and CostText children,
                    // because those are SerializeField widget fields.
                    field.SetValue(component, Build(field.FieldType, field.Name, go.transform));
                }
            }
        }
        return component;
    }
}
