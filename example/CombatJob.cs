/*
 * Builds a hex combat map from text rows, starts an encounter on it and narrates the enemy side's
 * play. Valkyrie turns at the start are ended at once. The engine is then stepped frame by frame,
 * and each change of current character closes the previous enemy turn with its move, its queued
 * skill and the party's health changes. This goes on until a Valkyrie's turn comes back or nobody
 * is left. The map is printed before and after, with units drawn on the cells they now occupy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// J14: a combat map from rows of cells; the heroes end their turns and the enemies play theirs.
/// </summary>
public static class CombatJob
{
    public static int Run(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: combat <map row>...   (. floor, # wall, + cover, O hole, E enemy, V Valkyrie)");
            return 2;
        }
        Host.StartGame();
        List<CharacterStageObject> units;
        CellGrid grid = BuildMap(args, out units);
        PrintMap(grid, args);
        CombatEngineTIO engine = CombatEngineTIO.Instance;
        engine.StartCombat(grid, units);
        // StartCombat leaves no current character when one side is missing from the map.
        if (engine.GetCurrentCharactersTurn() == null)
            Console.WriteLine("No encounter: the map needs a Valkyrie and an enemy");
        // Heroes take no action: each of their turns is closed with AbilityFinished until an enemy
        // is up or nobody is.
        while (engine.GetCurrentCharactersTurn() != null && engine.GetCurrentCharactersTurn().IsGoodGuy)
        {
            Console.WriteLine(engine.GetCurrentCharactersTurn().CharacterInfo.FirstLastName + " (Valkyrie) ends the turn");
            engine.AbilityFinished();
        }
        // turn is the enemy whose turn is running. cellBefore and before hold its cell and each
        // hero's health text as that turn began, to be compared when the turn changes.
        BaseClass turn = null;
        string cellBefore = "";
        Dictionary<BaseClass, string> before = new Dictionary<BaseClass, string>();
        // At most 3000 frames are stepped. A turn change is noticed on the first frame the engine
        // reports a different current character.
        for (int frame = 0; frame < 3000; frame++)
        {
            BaseClass current = engine.GetCurrentCharactersTurn();
            if (current != turn)
            {
                if (turn != null)
                {
                    Console.WriteLine("Enemy " + turn.CharacterInfo.FirstLastName + ": " + cellBefore + " -> " + turn.StageObject.Cell.name);
                    // The queued skill is only credited to the enemy when that enemy is its
                    // caster.
                    BaseSkill skill = engine.QueuedAbility;
                    Console.WriteLine(skill != null && skill.Caster == turn ? "  uses " + skill.Name : "  uses no skill");
                    foreach (BaseClass hero in PartyManager.Instance.Party)
                    {
                        // Health texts are compared as strings, so any change of HP or shield is
                        // printed, e.g. "HP 20, shield 0 -> HP 17, shield 0".
                        if (before[hero] != Health(hero))
                            Console.WriteLine("  on " + hero.CharacterInfo.FirstLastName + " at " + hero.StageObject.Cell.name + ": " + before[hero] + " -> " + Health(hero));
                    }
                    Console.WriteLine("  next turn: " + (current == null ? "none, the encounter is over" : current.CharacterInfo.FirstLastName));
                }
                // Stops at the first Valkyrie turn or when the encounter is over. Otherwise the
                // new enemy's starting cell and every hero's health are recorded.
                if (current == null || current.IsGoodGuy)
                    break;
                turn = current;
                cellBefore = turn.StageObject.Cell.name;
                foreach (BaseClass hero in PartyManager.Instance.Party)
                    before[hero] = Health(hero);
            }
            EngineLoop.Frame();
        }
        PrintMap(grid, args);
        return 0;
    }

    /// <summary>
    /// The scene's part: one hex cell a character, with its collider, and a stage object for each
    /// enemy and Valkyrie of the map. Valkyries join the party.
    /// </summary>
    public static CellGrid BuildMap(string[] rows, out List<CharacterStageObject> units)
    {
        // Every character of every row becomes one cell, so rows may differ in length. Any
        // character other than # + O E V gives a plain floor cell.
        CellGrid grid = new GameObject("Map").AddComponent<CellGrid>();
        units = new List<CharacterStageObject>();
        for (int row = 0; row < rows.Length; row++)
        {
            for (int col = 0; col < rows[row].Length; col++)
            {
                char ch = rows[row][col];
                GameObject go = new GameObject("Hex " + col + "," + row);
                go.transform.SetParent(grid.transform);
                MyHexagon hex = go.AddComponent<MyHexagon>();
                // Each cell gets a 2D circle collider of radius 0.45.
                go.AddComponent<CircleCollider2D>().radius = 0.45f;
                // '#' gives full cover, '+' partial cover, and 'O' a hole with no obstruction.
                if (ch == '#' || ch == '+' || ch == 'O')
                {
                    hex.Obstacle = new HexObstacle();
                    hex.Obstacle.ObstructionType = ch == '#' ? ObstructionTypeEnum.FULL : ch == '+' ? ObstructionTypeEnum.PARTIAL : ObstructionTypeEnum.NONE;
                    hex.Obstacle.IsHole = ch == 'O';
                }
                grid.AddCell(hex, col, row);
                BaseClass character = null;
                if (ch == 'V')
                {
                    character = new Valkyrie();
                    character.Init(true, "", "", -1);
                    PartyManager.Instance.Party.Add(character);
                }
                else if (ch == 'E')
                {
                    character = new BaseEnemy();
                    character.Init(false, "", "", -1);
                    // Each enemy gets one slashing weapon attack named Claw as its skill.
                    WeaponAttack claw = new WeaponAttack(character);
                    claw.InitWeaponAttack(ResistType.SLASHING, "Claw", "", 1f, 0f);
                    character.Skills.Add(claw);
                }
                if (character != null)
                {
                    // Character and stage object point at each other, and so do stage object and
                    // cell. The object is placed at the cell's position.
                    CharacterStageObject stageObject = new GameObject(character.CharacterInfo.FirstLastName).AddComponent<CharacterStageObject>();
                    stageObject.CharacterClass = character;
                    character.StageObject = stageObject;
                    stageObject.Cell = hex;
                    hex.Unit = stageObject;
                    stageObject.transform.position = hex.transform.position;
                    units.Add(stageObject);
                }
            }
        }
        return grid;
    }

    private static string Health(BaseClass character)
    {
        // Adds up the ShieldAmount of every overshield buff; e.g. buffs of 10 and 5 give "shield
        // 15".
        float shield = 0;
        foreach (BaseBuff buff in character.Buffs)
        {
            if (buff is BuffOvershield)
                shield += ((BuffOvershield)buff).ShieldAmount;
        }
        return "HP " + character.GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue + ", shield " + shield;
    }

    private static void PrintMap(CellGrid grid, string[] rows)
    {
        int index = 0;
        for (int row = 0; row < rows.Length; row++)
        {
            // Odd rows are shifted by one space to draw the hex offset; e.g. row 1 "E.V" prints "
            // E . V " before combat.
            string line = (row & 1) == 1 ? " " : "";
            for (int col = 0; col < rows[row].Length; col++)
            {
                // BuildMap adds the cells row by row.
                Cell cell = grid.Cells[index++];
                // Units from the text are blanked to floor and redrawn from the cell's current
                // unit, so moved units appear where they now stand.
                char ch = rows[row][col] == 'E' || rows[row][col] == 'V' ? '.' : rows[row][col];
                if (cell.Unit != null)
                    ch = cell.Unit.CharacterClass.IsGoodGuy ? 'V' : 'E';
                line += ch + " ";
            }
            Console.WriteLine(line);
        }
    }
}
