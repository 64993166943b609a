/*
 * Plays short fights on maps written as text rows and checks the enemy AI, line of sight, path
 * finding and the AI's cell scorers. Map builds the grid and units through CombatJob, starts
 * combat on the engine singleton and returns the characters in reading order, row by row.
 * PlayEnemies then ends the heroes' turns and runs frames until a hero acts again, and results are
 * read from unit cells, Engine.QueuedAbility and Hit. In the layouts V places a hero, E an enemy,
 * # a wall and + cover.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// A test-only debuff of the given resist type, used below for FREEZE and SILENCE.
    /// </summary>
    private class Debuff : BaseBuff
    {
        public Debuff(BaseClass target, ResistType type) : base(target, null, 3)
        {
            IsDebuff = true;
            DebuffType = type;
        }
    }

    /// <summary>
    /// A learned skill with range 5, added to enemies so they have something to cast from a
    /// distance.
    /// </summary>
    private class Bolt : BaseSkill
    {
        public Bolt(BaseClass caster) : base(caster)
        {
            IdName = "Bolt";
            Range = 5;
            Learned = true;
        }
    }

    private CellGrid mGrid;
    private List<CharacterStageObject> mUnits;
    private CombatEngineTIO Engine => CombatEngineTIO.Instance;

    // The characters in map order.
    private List<BaseClass> Map(params string[] rows)
    {
        TestGame.Start();
        mGrid = CombatJob.BuildMap(rows, out mUnits);
        Engine.StartCombat(mGrid, mUnits);
        return mUnits.Select(u => u.CharacterClass).ToList();
    }

    /// <summary>
    /// List.Find gives null when the map has no cell at that column and row.
    /// </summary>
    private Cell At(int col, int row) => mGrid.Cells.Find(c => c.Col == col && c.Row == row);

    /// <summary>
    /// Counts a character as hit once its overshields sum below 50, so an untouched character must
    /// start with at least 50 from the map builder.
    /// </summary>
    private static bool Hit(BaseClass c) => c.Buffs.OfType<BuffOvershield>().Sum(b => b.ShieldAmount) < 50;

    // The heroes end their turns; frames run until a hero's turn comes again.
    private void PlayEnemies()
    {
        // Ending each hero's turn hands the turn to the enemies; the frame loop stops after 3000
        // frames so an AI that never passes the turn fails the asserts instead of hanging.
        while (Engine.GetCurrentCharactersTurn().IsGoodGuy)
            Engine.AbilityFinished();
        for (int i = 0; i < 3000 && !Engine.GetCurrentCharactersTurn().IsGoodGuy; i++)
            EngineLoop.Frame();
    }

    [Fact]
    public void EnemyTurnMovesNextToTheNearestHeroHitsItAndPassesTheTurn()
    {
        // Reading order gives c[0] the hero at (0,0), c[1] the enemy at (6,2) and c[2] the hero at
        // (4,4), the one the enemy ends next to.
        List<BaseClass> c = Map("V.......", "........", "......E.", "........", "....V...");
        Cell start = c[1].StageObject.Cell;
        PlayEnemies();
        Assert.Equal(1, c[1].StageObject.Cell.GetDistance(c[2].StageObject.Cell));
        Assert.Null(start.Unit);
        Assert.True(Hit(c[2]));
        Assert.False(Hit(c[0]));
        Assert.Same(c[0], Engine.GetCurrentCharactersTurn());
        // When the enemy finishes, the turn comes back to the first hero and a new round begins.
        Assert.True(Engine.IsNewRound);

        // Already next to a hero, it stays and hits.
        c = Map("..E...", "..V...");
        start = c[0].StageObject.Cell;
        PlayEnemies();
        Assert.Same(start, c[0].StageObject.Cell);
        Assert.True(Hit(c[1]));
    }

    [Fact]
    public void WallBlocksLineOfSightAndCoverMakesItPartial()
    {
        Map("V.#.V", ".....", "V.+.V", ".....", "V.E.V");
        MyHexagon H(int col, int row) => (MyHexagon)At(col, row);
        Assert.True(Engine._DoLineOfSightCellToCellCalculations(H(0, 0), H(4, 0)) >= 14);
        Assert.InRange(Engine._DoLineOfSightCellToCellCalculations(H(0, 2), H(4, 2)), 8, 13);
        Assert.Equal(0, Engine._DoLineOfSightCellToCellCalculations(H(0, 4), H(4, 4)));
        Assert.Equal(8, Engine._DoLineOfSightCellToCellCalculations(H(0, 4), H(4, 4), ObstructionTypeEnum.PARTIAL));

        // A ranged enemy on a one-row map shoots through cover, marking it, but not through a wall.
        foreach (string row in new[] { "V.#.E", "V.+.E" })
        {
            BaseEnemy enemy = (BaseEnemy)Map(row)[1];
            Bolt bolt = new Bolt(enemy);
            enemy.Skills.Add(bolt);
            // The hero is four cells away, inside Bolt's range of 5, and one movement point keeps
            // the enemy from walking next to it, so only the bolt can reach.
            enemy.MovementPoints = 1;
            PlayEnemies();
            // Cover lets the bolt be queued and records one partial obstruction; the wall allows
            // neither.
            Assert.Equal(row[2] == '+', Engine.QueuedAbility == bolt);
            Assert.Equal(row[2] == '+' ? 1 : 0, Engine.PartialLineOfSightObjects.Count);
        }
    }

    [Fact]
    public void TargetChoiceSkipsFrozenUnlessOnlyOneAndFollowsTaunts()
    {
        List<BaseClass> c = Map("V.E.V");
        ((BaseEnemy)c[1]).AddHate(100, c[0]);
        // Hate of 100 points the enemy at c[0], but freezing c[0] makes it hit c[2] instead.
        c[0].AddBuff(new Debuff(c[0], ResistType.FREEZE));
        PlayEnemies();
        Assert.False(Hit(c[0]));
        Assert.True(Hit(c[2]));

        c = Map("V.E..");
        // With the frozen hero as the only target, it is hit anyway.
        c[0].AddBuff(new Debuff(c[0], ResistType.FREEZE));
        PlayEnemies();
        Assert.True(Hit(c[0]));

        c = Map("V.E.V");
        ((BaseEnemy)c[1]).AddHate(100, c[0]);
        ((BaseEnemy)c[1]).TauntedBy.Add(new TauntEffect(CustomAbility.EffectTypeEnum.EffectType.Taunt, c[2], 5));
        PlayEnemies();
        Assert.False(Hit(c[0]));
        Assert.True(Hit(c[2]));
    }

    [Fact]
    public void SilencedEnemyKeepsOnlyItsFirstDesire()
    {
        // Same layout with and without SILENCE: the bolt, four cells away and in range, is queued
        // only when the enemy is not silenced.
        foreach (bool silenced in new[] { false, true })
        {
            BaseEnemy enemy = (BaseEnemy)Map("V...E")[1];
            Bolt bolt = new Bolt(enemy);
            enemy.Skills.Add(bolt);
            enemy.MovementPoints = 1;
            if (silenced)
                enemy.AddBuff(new Debuff(enemy, ResistType.SILENCE));
            PlayEnemies();
            Assert.Equal(!silenced, Engine.QueuedAbility == bolt);
        }
    }

    [Fact]
    public void WithNoTargetInReachEnemyWalksTowardTheMostHatedHero()
    {
        // Along one row the enemy at column 11 is 11 cells from c[0] and 10 from c[2]; hate 5
        // sends it toward the farther c[0], and ending 8 away means it moved three cells.
        List<BaseClass> c = Map("V..........E.........V");
        ((BaseEnemy)c[1]).AddHate(5, c[0]);
        PlayEnemies();
        Assert.Equal(8, c[1].StageObject.Cell.GetDistance(c[0].StageObject.Cell));
        Assert.Null(Engine.QueuedAbility);
        Assert.Same(c[0], Engine.GetCurrentCharactersTurn());
    }

    [Fact]
    public void EnemyDoesNotAttackFromACellItCannotWalkTo()
    {
        // The walls at column 1 in both rows cut column 0 off, so no cell next to the hero can be
        // walked to and the enemy neither moves nor attacks.
        List<BaseClass> c = Map("V#.E", ".#...");
        Cell start = c[1].StageObject.Cell;
        PlayEnemies();
        Assert.Null(Engine.QueuedAbility);
        Assert.False(Hit(c[0]));
        Assert.Same(start, c[1].StageObject.Cell);
    }

    [Fact]
    public void FindPathGoesAroundWallsAndTakenCells()
    {
        // c[0] is the enemy at (0,0) and c[1] the one at (1,1), whose cell is taken.
        List<BaseClass> c = Map("E#...", ".E#..", ".....");
        Unit unit = c[0].StageObject;
        List<Cell> path = unit.FindPath(mGrid.Cells, At(3, 0));
        // The path runs from the target back toward the unit and leaves out the unit's own cell,
        // so its last entry is next to the unit.
        Assert.Equal(6, path.Count);
        Assert.Same(At(3, 0), path[0]);
        Assert.Equal(1, path[5].GetDistance(unit.Cell));
        for (int i = 0; i < path.Count; i++)
        {
            Assert.True(path[i].ValidHexInCombat && !path[i].IsTaken);
            Assert.True(i == 0 || path[i].GetDistance(path[i - 1]) == 1);
        }
        // A taken cell and a wall both give an empty path rather than null.
        Assert.Empty(unit.FindPath(mGrid.Cells, At(1, 1)));
        Assert.Empty(unit.FindPath(mGrid.Cells, At(1, 0)));
    }

    [Fact]
    public void KnockbackChargeAndArcCellScorers()
    {
        List<BaseClass> c = Map("....", "EVO.", "....");
        // c[1] is the hero at (1,1); each call scores a cell around it with a last argument of 3.
        Assert.Equal(10, TioAiPlayer.CellValueForKnockback(null, At(0, 1), c[1], 3));
        Assert.Equal(3, TioAiPlayer.CellValueForKnockback(null, At(1, 0), c[1], 3));
        Assert.Equal(0, TioAiPlayer.CellValueForKnockback(null, At(1, 1), c[0], 3));
        Assert.Equal(3, TioAiPlayer.CellValueForKnockback(null, At(2, 1), c[1], 3));
        // Marking (0,1) as a knockback-into candidate in Engine.EffectedTiles lifts the score of
        // (2,1) from 3 to 10, so the scorer reads that shared list.
        Engine.EffectedTiles.Add(new EffectedTile { OurCell = At(0, 1), IsKnockbackIntoCandidate = true });
        Assert.Equal(10, TioAiPlayer.CellValueForKnockback(null, At(2, 1), c[1], 3));

        c = Map("E.V.V", ".....", "EE..V");
        // The same cell and target give 0.5 with a last argument of 2 but 0 with 3 or 5.
        Assert.Equal(0.5f, TioAiPlayer.CellValueForChargeAndReplaceCellWithSelf(null, At(0, 0), c[1], 2));
        Assert.Equal(0, TioAiPlayer.CellValueForChargeAndReplaceCellWithSelf(null, At(0, 0), c[1], 3));
        Assert.Equal(0, TioAiPlayer.CellValueForChargeAndReplaceCellWithSelf(null, At(0, 0), c[1], 5));
        Assert.Equal(0, TioAiPlayer.CellValueForChargeAndReplaceCellWithSelf(null, At(0, 2), c[5], 1));

        c = Map("..E...", ".VVV..");
        // c[1] to c[3] are the heroes on the second row; switching the last argument to true drops
        // the score at (1,0) from 0.5 to 0.
        Assert.Equal(10, TioAiPlayer.CellValueForArcInFrontOf(null, At(2, 0), c[1], false));
        Assert.Equal(0.5f, TioAiPlayer.CellValueForArcInFrontOf(null, At(1, 0), c[1], false));
        Assert.Equal(0, TioAiPlayer.CellValueForArcInFrontOf(null, At(1, 0), c[1], true));
        Assert.Equal(0, TioAiPlayer.CellValueForArcInFrontOf(null, At(5, 0), c[3], false));
    }
}
