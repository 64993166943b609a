using UnityEngine;

public class QuestContractButton : MonoBehaviour
{
    public InTownHubScreen Screen { get; set; }
    public GenPop Popup { get; set; }

    public void SetQuest(CachedQuest quest, QuestGiverLoc loc)
    {
        throw new System.NotImplementedException();
    }
}
