/// <summary>
/// The game's hex cell, with what stands on it. A cell with an obstacle cannot be stood on.
/// </summary>
public class MyHexagon : Hexagon
{
    public HexObstacle Obstacle { get; set; }

    public override bool ValidHexInCombat
    {
        get { return Obstacle == null; }
    }

    public override bool CheckIfBlocksLineOfSight()
    {
        return Obstacle != null && Obstacle.ObstructionType == ObstructionTypeEnum.FULL;
    }
}
