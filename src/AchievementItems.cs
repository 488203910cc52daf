/// <summary>
/// A value type: changing isDone on a copy taken from a collection does not change the stored item.
/// </summary>
public struct AchievementItems
{
    public string achName;
    public string achDes;
    public bool isDone;
    public string achStage;
    public string achReward;
}
