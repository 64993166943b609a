/*
 * Runs one enemy's combat turn as a Unity coroutine. The public Play resets per-turn state and
 * starts the private coroutine, which collects reachable cells, ranks the party by hate and scores
 * every cell for every usable ability and target. It drops candidate moves that walk out of
 * opponents' reach, then moves, waits for OnFinishedMoving or a timeout, and finally uses the
 * chosen ability or ends the turn. DoAiLineOfSightCheck cannot return a value, so it reports
 * through the shared hasLineOfSight field, which the caller reads right after yielding on it. The
 * static helpers at the end return scores for knockback, charge and arc attacks from a given cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TIO.Quests;
using UnityEngine;

public class TioAiPlayer : Player
{

    public static bool DEBUG_PICK_ACTION_ON = false;

    /// <summary>
    /// Line-of-sight verdict from DoAiLineOfSightCheck. In scoring, PARTIAL multiplies a cell's
    /// usefulness by 0.3 and BLOCKED discards the cell. If the chosen entry is PARTIAL, a partial
    /// line-of-sight marker is spawned before a ranged ability is used.
    /// </summary>
    public enum AI_LINE_OF_SIGHT
    {
        CLEAR,
        PARTIAL,
        BLOCKED
    };

    /// <summary>
    /// Stored by Play at the start of every turn; the coroutine builds its cell lists from it.
    /// </summary>
    private CellGrid _cellGrid;
    private System.Random _rnd;

    /// <summary>
    /// Replaced by a new list in every Play call. CheckForAttackOfOpportunity adds a cell the first
    /// time it penalises it, and a repeat hit on a listed cell raises that method's running
    /// penalty.
    /// </summary>
    private List<Cell> cellsMarkedForAttackOfOpportunities = new List<Cell>();

    /// <summary>
    /// Rebuilt at the start of every AI turn with each valid combat hex, and passed to FindPath as
    /// the set of cells a path may use.
    /// </summary>
    private List<Cell> allCells = new List<Cell>();

    /// <summary>
    /// Set to true just before Move and cleared by OnFinishedMoving. The coroutine polls it to know
    /// when walking has finished.
    /// </summary>
    private bool mWaitForMovement;
    private bool mSkipTurn;

    /// <summary>
    /// Output slot for DoAiLineOfSightCheck. It is only meaningful right after a yield on that
    /// check, and each later check overwrites it.
    /// </summary>
    private TioAiPlayer.AI_LINE_OF_SIGHT hasLineOfSight;

    /// <summary>
    /// Timeout in seconds for the movement wait, measured as a sum of Time.deltaTime. It is reset
    /// to 8 when a turn starts and again after the wait, so a value written elsewhere only affects
    /// the wait of the turn in progress.
    /// </summary>
    public static float HACK_ABORT_WALK_TIME = 8f;

    public TioAiPlayer()
    {
        this._rnd = new System.Random();
    }

    /// <summary>
    /// Entry point for an AI turn. It switches the grid into its AI-turn state, stores the grid,
    /// clears the movement flags and marks the actor's cell. It then starts the coroutine. The
    /// character must be a BaseEnemy, because the cast yields null for anything else.
    /// </summary>
    public override void Play(CellGrid cellGrid, BaseClass character)
    {
        cellGrid.CellGridState = new CellGridStateAiTurn(cellGrid);
        this._cellGrid = cellGrid;
        this.mWaitForMovement = false;
        this.mSkipTurn = false;
        character.StageObject.CharacterUnit.Cell.MarkAsCurrentTurn(character.IsGoodGuy);
        cellsMarkedForAttackOfOpportunities = new List<Cell>();
        StartCoroutine(Play(character as BaseEnemy));
    }

    /// <summary>
    /// Turn pipeline: build candidate cells, pick targets, score cell, ability and target
    /// combinations, filter out moves that provoke attacks of opportunity, move, then act or end
    /// the turn. When nothing scores, or SkipNextCombatTurn is set, one move-only entry with a null
    /// ability is used, and the turn ends after moving.
    /// </summary>
    private IEnumerator Play(BaseEnemy enemy)
    {
        Debug.Log(enemy.CharacterInfo.FirstLastName + " is starting their turn (AI)");
        // Combat speed applies for the whole AI turn; timeScale goes back to 1 at the end of this
        // coroutine.
        Time.timeScale = CombatEngineTIO.Instance.CombatSpeed;
        yield return new WaitForEndOfFrame();

        // Wait for scripted events to finish before beginning
        while (QuestAndDialogueLoader.Instance.GetCurrentScriptedSceneUiPanel() != null)
            yield return null;

        // Clears any timeout left from a previous turn before this turn's movement wait.
        HACK_ABORT_WALK_TIME = 8;

        List<Cell> cellsWithinRange = new List<Cell>();
        allCells = new List<Cell>();

        if (this._cellGrid != null && this._cellGrid.Cells != null)
        {
            for (int i = 0; i < this._cellGrid.Cells.Count; i++)
            {
                if (this._cellGrid.Cells[i] != null && this._cellGrid.Cells[i].ValidHexInCombat)
                {
                    allCells.Add(this._cellGrid.Cells[i]);
                    // This is straight hex distance, not path length, so it only pre-filters. For
                    // example, a cell at distance 3 with 4 movement points is kept even if walls
                    // make the real path 6 long; the FindPath check in the scoring loop drops it
                    // later.
                    if (this._cellGrid.Cells[i].GetDistance(enemy.StageObject.CharacterUnit.Cell) <= enemy.MovementPoints)
                    {
                        cellsWithinRange.Add(this._cellGrid.Cells[i]);
                    }
                }
            }
        }

        Debug.Log("AI is working with " + allCells.Count + " cells and " + cellsWithinRange.Count + " are within targeting range potentially");

        PartyManager partyManager = PartyManager.Instance;
        partyManager.GetCurrentAliveParty();

        // Figure out character hate BEFORE doing checks for which cells we want to move too, since we will also
        // use our distance from hated characters to determine viability for movement
        try
        {
            // Each taunt effect whose taunter stands within that effect's Range adds 10000 hate.
            // This pushes the taunter to the front of the hate-sorted list built next. If an
            // exception occurs, it is logged and any hate already added is kept.
            for (int i = 0; i < enemy.TauntedBy.Count; i++)
            {
                if (enemy.TauntedBy[i].Type == CustomAbility.EffectTypeEnum.EffectType.Taunt)
                {
                    if (enemy.TauntedBy[i].TauntedBy.StageObject.Cell.GetDistance(enemy.StageObject.Cell) <= enemy.TauntedBy[i].Range)
                    {
                        enemy.AddHate(10000, enemy.TauntedBy[i].TauntedBy);
                        // Don't snap here since we still need to finish choosing between valid targets and abilities that might effect them
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("taunting error = " + e.Message);
        }

        // Alive party members, most hated first. At least one must exist, because targets[0] is
        // read below.
        IList<BaseClass> targets = partyManager.GetCurrentAlivePartySortedByMostHated(enemy);

        // Check for people we aren't able to get hate on (eg. AddsHrhPhn1 can't be targetted while frozen)
        for(int i = 0; i < targets.Count; i++)
        {
            // Frozen targets are removed, but the list never shrinks below one entry, and i--
            // keeps the index on the element that slid into place. Example: [A frozen, B, C
            // frozen] becomes [B, C frozen]; at i=1 there are still 2 entries, so C is removed and
            // [B] remains.
            if (targets.Count <= 1)
                break;
            if( targets[i].HasDebuff(ResistType.FREEZE))
                targets.RemoveAt(i--);
        }


        // mostHated doubles the score of any cell aimed at it, and it is the destination for the
        // move-only fallback.
        BaseClass mostHated = targets[0];
        
        // Makes standing still a candidate even if the actor's own hex failed the range loop's
        // checks.
        cellsWithinRange.Add(enemy.StageObject.Cell);

        // Seconds of game time. It is also used later to enforce a minimum 0.4 s pause before
        // acting.
        float timeStart = Time.fixedTime;

        List<AbilityToConsider> abilitiesToConsider = new List<AbilityToConsider>();
        List<CellToConsider> allCellsConsideredForEveryAbility = new List<CellToConsider>();

        List<AiCombatDesire> aiActions = enemy.DoCombatAi();

        // Drops desires with no skill and skills still cooling down; what remains keeps the order
        // DoCombatAi returned.
        aiActions.RemoveAll(ss => ss.Skill == null || ss.Skill.RoundsTillUsable > 0);

        // Only allow the first ability if this character is silenced.
        if (enemy.HasDebuff(ResistType.SILENCE))
        {
            // While silenced, only the first remaining desire survives.
            if (aiActions.Count > 1)
                aiActions.RemoveRange(1, aiActions.Count - 1);
        }


        List<Cell> neighbours = enemy.StageObject.Cell.GetValidCellNeighbours();
        for (int i = 0; i < neighbours.Count; i++)
        {
            Cell neighbour = neighbours[i];
            if (neighbour != null)
            {
                Unit unit = _cellGrid.GetUnitOfCell(neighbour);
                if (unit != null && unit.CharacterClass.IsGoodGuy)
                {
                    break;
                }
            }
        }


        // With SkipNextCombatTurn set, no cell is scored, so the fallback below supplies the only
        // entry and the movement phase is skipped.
        if (!enemy.SkipNextCombatTurn)
        {
            List<BaseClass> allPotentialTargets = new List<BaseClass>();
            allPotentialTargets.AddRange(new List<BaseClass>(targets));
            // Party members come first, in hate order, followed by every combatant the engine
            // lists as an enemy. Non-party entries can only receive BuffUnit desires.
            allPotentialTargets.AddRange(new List<BaseClass>(CombatEngineTIO.Instance.GetEnemiesAsBaseClass()));
            Debug.Log("Checking targets...");
            
            
            for (int i = 0; i < allPotentialTargets.Count; i++)
            {
                BaseClass potentialTarget = allPotentialTargets[i];
                // Ignorable targets are skipped unless they are the only candidate.
                if (allPotentialTargets.Count > 1 && potentialTarget.ShouldAiIgnoreThisTarget())
                    continue;
                    
                for (int j = 0; j < aiActions.Count; j++)
                {
                    var aiAction = aiActions[j];
                    // Routing rule: party targets get every desire except BuffUnit. Other targets
                    // get only BuffUnit desires, and the actor itself only when the skill
                    // CanTargetSelf.
                    if (potentialTarget.IsGoodGuy)
                    {
                        if (aiAction.Type == AiCombatDesireType.BuffUnit)
                            continue;
                    }
                    else if (aiAction.Type == AiCombatDesireType.BuffUnit) 
                    {
                        if (!aiAction.Skill.CanTargetSelf && potentialTarget == enemy)
                            continue;
                    }
                    else
                        continue;

                    var abilityToConsider = new AbilityToConsider();

                    abilityToConsider.CombatDesire = aiAction;
                    abilityToConsider.PrimaryTarget = potentialTarget;

                    // A cell at exactly this distance from the target gets a 1.2 multiplier.
                    int desiredDistance = enemy.GetPreferredDistance(aiAction.Skill);

                    // Counts line-of-sight checks for this ability and target pair.
                    // DoAiLineOfSightCheck yields a frame whenever the count is a multiple of 5,
                    // starting with 0, so the raycast work is spread over frames.
                    int iteration = 0;
                    for (int cellIter = 0; cellIter < cellsWithinRange.Count; cellIter++)
                    {
                        Cell c = cellsWithinRange[cellIter];

                        // These filters only apply to desires that need a real target;
                        // CanStillAttackWithoutTarget desires bypass them.
                        if (!aiAction.CanStillAttackWithoutTarget)
                        {
                            if (abilityToConsider.CombatDesire.RequireHorizTarget &&
                                c.transform.position.y != potentialTarget.StageObject.Cell.transform.position.y)
                                continue;
                            // && binds tighter than ||. A cell is rejected if the skill locks
                            // movement and the cell is not the actor's own, or if the cell is
                            // occupied and not the actor's own.
                            if (abilityToConsider.CombatDesire.Skill.PreventMovement && c != enemy.StageObject.Cell ||
                                c.IsTaken &&
                                c != enemy.StageObject.Cell)
                                continue;
                            if (aiAction.RequireDebuffOnTarget != ResistType.NONE && !potentialTarget.HasDebuff(aiAction.RequireDebuffOnTarget))
                                continue;
                            if (potentialTarget.HasDebuff(ResistType.CHARM))
                                continue;
                        }

                        int distance = c.GetDistance(abilityToConsider.PrimaryTarget.StageObject.Cell);
                        // Applies to every desire, including those that can attack without a
                        // target: a movement-locked skill away from the current cell must still
                        // reach the target.
                        if (abilityToConsider.CombatDesire.Skill.PreventMovement && c != enemy.StageObject.Cell &&
                            distance > abilityToConsider.CombatDesire.Skill.Range) continue;

                        // Range and targetability checks are skipped while channeling, or when the
                        // desire can attack without a target.
                        if (!aiAction.CanStillAttackWithoutTarget && enemy.IsChanneling() == false)
                        {
                            if (distance < abilityToConsider.CombatDesire.Skill.MinRange)
                                continue;
                            if (distance > abilityToConsider.CombatDesire.Skill.Range)
                                continue;
                            if (!abilityToConsider.CombatDesire.Skill.CheckIfCanAiTarget(
                                abilityToConsider.PrimaryTarget))
                                continue;
                        }

                        // The actor's own occupied cell is allowed; any other occupied cell is
                        // skipped, whatever kind of desire this is.
                        if (c.IsTaken && c.Unit != null && c.Unit == enemy.StageObject)
                        {
                        }
                        else if (c.IsTaken)
                        {
                            continue;
                        }

                        if (!enemy.IsCellViableToAttack(c, abilityToConsider.CombatDesire.Skill))
                        {
                            continue;
                        }

                        // Real path length decides reachability. Cells that the straight distance
                        // let through but walls lengthen are dropped here.
                        int moveDistance = enemy.StageObject.CharacterUnit.FindPath(allCells, c).Count;
                        if (enemy.MovementPoints < moveDistance)
                        {
                            continue;
                        }

                        Debug.Log(aiAction.Skill.Name + " doing line of sight checks");

                        // Yielding the nested IEnumerator makes the coroutine wait until the check
                        // finishes, so hasLineOfSight reflects this exact cell and target pair.
                        yield return DoAiLineOfSightCheck(c as MyHexagon, potentialTarget.StageObject.Cell as MyHexagon,
                            iteration++, enemy);

                        if (hasLineOfSight == AI_LINE_OF_SIGHT.BLOCKED)
                        {
                            continue;
                        }

                        Debug.Log(aiAction.Skill.Name + " has LOS, now checking usefulness");

                        // An exception while scoring one cell is logged and only that cell is
                        // lost; the loop carries on.
                        try
                        {
                            CellToConsider cellConsider = new CellToConsider();
                            cellConsider.Cell = c;
                            cellConsider.AbilityToConsider = abilityToConsider;
                            cellConsider.TargettedCell = potentialTarget.StageObject.Cell;

                            // Worked example: base 10; partial LOS gives 3; most hated gives 6;
                            // exact distance gives 7.2; standing still gives 36. Further factors:
                            // 3.5 for a pincer, the skill's own viability factor, and 0 for a
                            // movement-locked skill away from the current cell.
                            cellConsider.Usefullness = aiAction.PreferenceScore + abilityToConsider.CombatDesire.Skill.DesireToUseBonus;

                            cellConsider.LOS = hasLineOfSight;
                            if (hasLineOfSight == AI_LINE_OF_SIGHT.PARTIAL)
                                cellConsider.Usefullness *= 0.3f;

                            // Rate how good this cell is
                            if (abilityToConsider.PrimaryTarget == mostHated)
                                cellConsider.Usefullness *= 2;
                            if (distance == desiredDistance)
                                cellConsider.Usefullness *= 1.2f;
                            if (potentialTarget.StageObject.IsFlanked)
                                cellConsider.Usefullness *= 1.2f;

                            // If we won't be moving much stay still.
                            if (c == enemy.StageObject.Cell)
                            {
                                cellConsider.Usefullness *= 5;
                            }

                            // Only adjacent cells qualify. behindCell is the next cell past the
                            // target along the attacker-to-target direction; a non-party unit
                            // there means the attack comes from the opposite side to an ally.
                            if (c.GetDistance(cellConsider.TargettedCell) == 1)
                            {
                                // If we have a friendly unit directly behind our target, we want to attack from that position
                                Cell behindCell =
                                    cellConsider.TargettedCell.GetCelInDirection(
                                        Hexagon.GetHexDirection(c, cellConsider.TargettedCell));
                                if (behindCell != null && behindCell.Unit != null &&
                                    !behindCell.Unit.CharacterClass.IsGoodGuy)
                                {
                                    cellConsider.Usefullness *= 3.5f;
                                }
                            }

                            cellConsider.Usefullness *=
                                enemy.ConsiderTargetViabilityFromCell(abilityToConsider.CombatDesire.Skill, c,
                                    potentialTarget);

                            if (abilityToConsider.CombatDesire.Skill.PreventMovement)
                            {
                                cellConsider.Usefullness *= c == enemy.StageObject.Cell ? 1 : 0;
                            }

                            // Scores of zero or below are discarded, so any multiplier of 0
                            // removes the cell.
                            if (cellConsider.Usefullness > 0)
                            {
                                abilityToConsider.Cells.Add(cellConsider);
                                allCellsConsideredForEveryAbility.Add(cellConsider);
                            }
                            Debug.Log("Final Cell Usefullness = " + cellConsider.Usefullness);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("had an issue when checking a cells usefullness : " + e);
                        }
                    }

                    // The entry is added even when it has no scored cells.
                    abilitiesToConsider.Add(abilityToConsider);
                }
            }
            Debug.Log("Finished checking targets");
        }

        // Fallback when nothing scored: head towards the most hated party member, or stay put.
        // Usefulness 99999 with a null ability makes the turn end after the move.
        if (allCellsConsideredForEveryAbility.Count == 0)
        {
            Debug.Log("no cells to consider for abilities, might just move or stay still instead");
            Cell closestCell =
                CombatEngineTIO.Instance.CellGrid.GetClosestCellToPosition(mostHated.StageObject.Cell.transform.position,
                    cellsToLookFor: cellsWithinRange);
            // After reversing, the path runs from the actor outward. Only its first MovementPoints
            // cells are kept, and the last one kept is the destination. Example: a path of 6 with
            // 4 movement points stops on the 4th cell. With 0 movement points the path empties and
            // the enemy stays put.
            if (closestCell != null)
            {
                // Check if we can actually get to closest cell without going out of range, otherwise pick
                // the furthest reachable cell in our movement range so AI doesn't stand idle
                List<Cell> closestPath = enemy.StageObject.CharacterUnit.FindPath(allCells, closestCell);
                
                // Reverse so it orders from closest to furthest distance
                closestPath.Reverse();

                // Remove any cells that are beyond our movement range
                for (int i = 0; i < closestPath.Count; i++)
                {
                    if (i >= enemy.MovementPoints)
                        closestPath.RemoveAt(i--);
                }
                
                if (closestPath.Count == 0)
                    closestCell = null;
                else
                    // Still the closest cell to target as per before, but a cell we can get to at least
                    closestCell = closestPath[closestPath.Count - 1];
            }
            
            if (closestCell != null)
            {
                CellToConsider cellToConsider = new CellToConsider();
                cellToConsider.Cell = closestCell;
                cellToConsider.Usefullness = 99999;
                cellToConsider.TargettedCell = closestCell;
                cellToConsider.AbilityToConsider = null;
                allCellsConsideredForEveryAbility.Add(cellToConsider);
            }
            else
            {
                CellToConsider cellToConsider = new CellToConsider();
                cellToConsider.Cell = enemy.StageObject.Cell;
                cellToConsider.Usefullness = 99999;
                cellToConsider.TargettedCell = cellToConsider.Cell;
                cellToConsider.AbilityToConsider = null;
                allCellsConsideredForEveryAbility.Add(cellToConsider);
            }
        }

        Debug.Log("Took " + (Time.fixedTime - timeStart) + " ms to calculate AI");

        // Acting waits until the camera finishes focusing.
        while (CameraAnimManager.Instance.IsCameraFocusingOnSpot())
        {
            yield return new WaitForSeconds(0.01f);
        }

        // Default choice, read before sorting. The list always holds at least one entry here
        // because of the fallback. If no iteration of the movement loop selects an entry, this one
        // is used.
        CellToConsider chosenCellToConsider = allCellsConsideredForEveryAbility[0];

        if (!enemy.SkipNextCombatTurn)
        {
            // Highest usefulness first. Entries tied with the top score are reinserted through
            // Utility.Shuffle, so equal options need not resolve the same way each turn.
            allCellsConsideredForEveryAbility =
                allCellsConsideredForEveryAbility.OrderByDescending(@in => @in.Usefullness).ToList();

            

            List<CellToConsider> maxUsefulnessCells = new List<CellToConsider>();
            float maxUsefulness = allCellsConsideredForEveryAbility[0].Usefullness;
            for (int i = 0; i < allCellsConsideredForEveryAbility.Count; i++)
            {
                if (allCellsConsideredForEveryAbility[i].Usefullness != maxUsefulness)
                    break;
                maxUsefulnessCells.Add(allCellsConsideredForEveryAbility[i]);
            }
            Utility.Shuffle(maxUsefulnessCells);
            allCellsConsideredForEveryAbility.RemoveRange(0, maxUsefulnessCells.Count); // Delete them
            // Reinsert them but in the shuffled manner
            allCellsConsideredForEveryAbility.InsertRange(0, maxUsefulnessCells);

            // Check for any cells that force an attack of opportunity (AOE), if they do just skip them

            List<Cell> path = new List<Cell>();
            // hitWithAOO collects candidates whose path leaves an adjacent opponent's reach once;
            // removed collects those that do it a second time.
            List<CellToConsider> hitWithAOO = new List<CellToConsider>();
            List<CellToConsider> removed = new List<CellToConsider>();

            bool noAttackOfOpportunityFound = true;
            
            
            // Only the top 10 candidates are examined, and the scan stops at the first candidate
            // on the actor's own cell. If the first moving candidate provokes nothing, the scan
            // stops there. Once any candidate provokes, noAttackOfOpportunityFound stays false and
            // scanning continues.
            for (int i = 0; i < 10; i++)
            {
                if (i >= allCellsConsideredForEveryAbility.Count) break;
                CellToConsider cell = allCellsConsideredForEveryAbility[i];
                if (cell.Cell == enemy.StageObject.Cell) break;

                bool hasBeenAttackableBeforeMovingFurther = false;
                path = enemy.StageObject.CharacterUnit.FindPath(allCells, cell.Cell);

                //    merge this hex with the enemies neighbours list check for enemies on both lists afterwards
                List<Unit> allEnemiesAdjacent = enemy.StageObject.Cell.GetNeighbourOpponents(true, enemy.StageObject.Cell);
                bool cellRemoved = false;

                // Walks the path from its last element to its first. allEnemiesAdjacent only
                // grows: an opponent left behind keeps triggering on later path cells, so the
                // second trigger can come from the same opponent one step on.
                for (int j = path.Count - 1; j >= 0; j--)
                {
                    Cell c = path[j];
                    List<Unit> enemiesOnThisPathNeighbours = c.GetNeighbourOpponents(true, c);
                    foreach (Unit u in allEnemiesAdjacent)
                    {
                        if (allEnemiesAdjacent.Contains(u) && !enemiesOnThisPathNeighbours.Contains(u))
                        {
                            if (hasBeenAttackableBeforeMovingFurther)
                            {
                                // Resetting the flag keeps a removed candidate out of hitWithAOO
                                // as well.
                                hasBeenAttackableBeforeMovingFurther = false;
                                cellRemoved = true;
                                removed.Add(cell);
                                break;
                            }

                            hasBeenAttackableBeforeMovingFurther = true;
                            noAttackOfOpportunityFound = false;
                        }
                    }

                    foreach (Unit u in enemiesOnThisPathNeighbours)
                    {
                        if (!allEnemiesAdjacent.Contains(u))
                        {
                            allEnemiesAdjacent.Add(u);
                        }
                    }

                    if (cellRemoved)
                        break;
                }
                if (hasBeenAttackableBeforeMovingFurther)
                    hitWithAOO.Add(cell);

                if (noAttackOfOpportunityFound)
                    break;
            }

            Debug.Log("removed = " + removed.Count + "    hitWithAOO = " + hitWithAOO.Count);
            
            // Removals only happen if they leave at least one entry. For example, with 3
            // candidates and 3 marked for removal, none is removed. The second test compares
            // against the count after the first removal.
            if (removed.Count < allCellsConsideredForEveryAbility.Count)
            {
                for (int i = 0; i < removed.Count; i++)
                {
                    allCellsConsideredForEveryAbility.Remove(removed[i]);
                }
            }

            if (hitWithAOO.Count < allCellsConsideredForEveryAbility.Count)
            {
                for (int i = 0; i < hitWithAOO.Count; i++)
                {
                    allCellsConsideredForEveryAbility.Remove(hitWithAOO[i]);
                }
            }

            
            // A forced destination replaces every scored candidate.
            if (enemy.ForceMoveToThisCell != null)
            {
                allCellsConsideredForEveryAbility = new List<CellToConsider>();
                allCellsConsideredForEveryAbility.Add(enemy.ForceMoveToThisCell);
            }

            // HACK: Insert same hex again at end of list so we run one extra attempt to start combat before just ending
            // the combat turn automatically in failure
            allCellsConsideredForEveryAbility.Add(allCellsConsideredForEveryAbility[0]);

            // Extra pause when a new round has just begun.
            if(CombatEngineTIO.Instance.IsNewRound)
                yield return new WaitForSeconds(1.75f);

            for (int i = 0; i < allCellsConsideredForEveryAbility.Count; i++)
            {
                CellToConsider cellToConsider = allCellsConsideredForEveryAbility[i];
                Cell c = cellToConsider.Cell;

                // Null unit happens if character was trying to move here but was also bait or something like love spell
                if (c.IsTaken && c.Unit != null && c.Unit.CharacterClass != enemy)
                    continue;

                path = enemy.StageObject.CharacterUnit.FindPath(allCells, c);

                while (CameraAnimManager.Instance.IsCombatCameraAnimating)
                    yield return null;

                // Ensures at least 0.4 s since scoring began. Example: if scoring took 0.1 s, it
                // waits 0.01 s and then 0.3 s.
                float timeLeft = 0.4f - (Time.fixedTime - timeStart);
                if (timeLeft > 0)
                {
                    yield return new WaitForSeconds(0.01f);
                    yield return new WaitForSeconds(timeLeft);
                }

                int moveDownRange = enemy.MovementPoints;
                // A movement-locked ability never moves the actor; such an entry is only taken
                // below, from the actor's own cell.
                bool movementFilteredOut = cellToConsider.AbilityToConsider != null &&
                                           cellToConsider.AbilityToConsider.CombatDesire.Skill.PreventMovement;
                if (!movementFilteredOut && c != null && path.Count > 0)
                {
                    // The path must fit within movement points, except on the final iteration.
                    // That final iteration is the duplicated first entry, which moves along its
                    // full path regardless.
                    if (moveDownRange >= path.Count || (i == allCellsConsideredForEveryAbility.Count - 1))
                        // last check is fail safe so enemy just moving down the screen they cant hit any heroes
                    {
                        chosenCellToConsider = cellToConsider;

                        // Choosing the current cell means no walk, so there is no movement wait.
                        if (c == enemy.StageObject.CharacterUnit.Cell)
                            break;

                        mWaitForMovement = true;

                        enemy.StageObject.CharacterUnit.Cell.UnMark();
                        // Subscribing before Move ensures the finished-moving event is caught; the
                        // handler unsubscribes itself.
                        enemy.StageObject.CharacterUnit.UnitFinishedMoving += OnFinishedMoving;
                        enemy.StageObject.CharacterUnit.Move(c, path);
                        break;
                    }
                }

                // A forced move walks step by step, yielding every frame until the actor stands on
                // the target cell. It then takes that entry regardless of movement points.
                if (enemy.ForceMoveToThisCell != null)
                {
                    // This means we have to move to target, no matter how long it takes.
                    if (enemy.StageObject.Cell != enemy.ForceMoveToThisCell.Cell)
                    {
                        // The camera follows the actor only when the pan option is neither NpcTurn
                        // nor NpcTurnCastOnly.
                        if (GlobalPrefabs.Instance.SystemOptions.PanToOnTurn != (int) PanOn.NpcTurn &&
                            GlobalPrefabs.Instance.SystemOptions.PanToOnTurn != (int) PanOn.NpcTurnCastOnly)
                        {
                            CameraAnimManager.Instance.FollowObject(enemy.StageObject);
                            yield return new WaitForSeconds(0.25f);
                        }

                        enemy.StageObject.MoveToNewLocationGradually(enemy.ForceMoveToThisCell.Cell);
                        while (enemy.StageObject.Cell != enemy.ForceMoveToThisCell.Cell)
                            yield return true;
                        CameraAnimManager.Instance.FollowObject(null);
                    }
                    chosenCellToConsider = cellToConsider;
                    break;
                }
                else if (movementFilteredOut && c == enemy.StageObject.Cell)
                {
                    chosenCellToConsider = cellToConsider;
                    break;
                }
            }
        }

        // Captured before the wait clears the flag; it decides the length of the pause below.
        bool didWeMove = mWaitForMovement;
        enemy.SkipNextCombatTurn = false;
        
        float timeWaiting = 0;
        // Waits for OnFinishedMoving, but gives up after HACK_ABORT_WALK_TIME seconds of scaled
        // time.
        while (mWaitForMovement)
        {
            timeWaiting += Time.deltaTime;
            if (timeWaiting > HACK_ABORT_WALK_TIME)
            {
                Debug.LogError(
                    "Something was making the enemy movement take a very long time! So stopping so we don't break (though we still might)");
                break;
            }   
            yield return null;
        }

        HACK_ABORT_WALK_TIME = 8;

        // Stops the walk animation whether the move finished or timed out.
        enemy.SetAnimFloat("Speed", 0);

        // A shorter pause after moving (0.25 s) than after standing still (0.68 s).
        if (didWeMove)
            yield return new WaitForSeconds(0.25f);
        else
            yield return new WaitForSeconds(0.68f);

        // Three outcomes: log an error if the turn has passed to someone else; end the turn for
        // premature-end flags or a move-only entry; otherwise try the chosen ability.
        if (CombatEngineTIO.Instance.GetCurrentCharactersTurn() != enemy)
        {
            Debug.LogError("Somehow we just tried to let a character act when it wasn't there turn. " +
                           enemy.CharacterInfo.FirstLastName);
        }
        else if (enemy.StageObject.EndTurnPrematurely || enemy.EndCurrentTurnAsap ||
                 chosenCellToConsider.AbilityToConsider == null)
        {
            // HACK - This call ends the AI's turn, but if we call it immediately the current skill from the
            // last turn might not be finished setting up the targets for combat yet! So we wait a bit here to allow it to
            yield return new WaitForSeconds(0.5f);
            Debug.Log("Ending AI turn early");
            // The turn owner is checked again, because it may have changed during the 0.5 s wait.
            if (CombatEngineTIO.Instance.GetCurrentCharactersTurn() == enemy)
                enemy.AbilityFinished();
            else
                Debug.Log("tried to go to the next turn when it wasnt our turn " + enemy.CharacterInfo.FirstLastName);
        }
        else
        {
            BaseSkill skillToUse = chosenCellToConsider.AbilityToConsider.CombatDesire.Skill;

            if (CombatEngineTIO.Instance.GetCurrentCharactersTurn() != enemy)
            {
                Debug.LogError(
                    "Somehow it was not the current characters turn and we tried to do something! Ignoring ability");
            }
            else
            {
                // Acting requires a positive base HP and CanAttack; otherwise the turn is handed
                // back through AbilityFinished.
                if (enemy.GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue > 0 && enemy.CanAttack)
                {
                    // An empty target cell is only acceptable for skills that can target empty
                    // cells.
                    if (chosenCellToConsider.TargettedCell.Unit != null || skillToUse.CanTargetEmptyCell)
                    {

                        // The marker is registered in PartialLineOfSightObjects so the engine can
                        // find it; melee-range skills (Range 1) skip it.
                        if (chosenCellToConsider.LOS == AI_LINE_OF_SIGHT.PARTIAL && chosenCellToConsider.TargettedCell.Unit != null && skillToUse.Range > 1)
                        {
                            GameObject obj = Instantiate(Loader.Instance.LoadAsset("Prefabs/Combat/HexPrefabs/PartialLineOfSight.prefab"), chosenCellToConsider.TargettedCell.Unit.GetCenterOfCharacter().position, Quaternion.identity);
                            obj.GetComponent<PartialLoSBlockedCell>().Cell = chosenCellToConsider.TargettedCell;
                            CombatEngineTIO.Instance.PartialLineOfSightObjects.Add(obj.GetComponent<PartialLoSBlockedCell>());
                        }

                        Debug.Log(skillToUse.IdName + " is being used");
                        // The skill is queued on the engine before DoAbility runs it on the chosen
                        // target cell.
                        CombatEngineTIO.Instance.SetQueuedAbility(skillToUse);
                        enemy.DoAbility(skillToUse.IdName, chosenCellToConsider.TargettedCell, false);
                    }
                    else
                    {
                        Debug.Log("Ending AI turn early because we couldnt attack");
                            enemy.AbilityFinished();
                    }
                }
                else
                {
                    Debug.Log("Ending AI turn early because we couldnt attack");
                        enemy.AbilityFinished();
                }
            }
        }

        // A forced destination applies to one turn only.
        if (enemy.ForceMoveToThisCell != null)
            enemy.ForceNextMovementToCell(null);

        // Restores normal time speed changed at the start of the turn.
        Time.timeScale = 1;
        enemy.StageObject.HideTurnIndicator();
    }

    /// <summary>
    /// Sets hasLineOfSight for c1 to c2. The engine's obstruction score decides first: 14 or more
    /// is BLOCKED, 8 to 13 is PARTIAL, and anything lower is CLEAR. Only a CLEAR result is refined
    /// with a raycast, and that refinement can lower it to PARTIAL but never to BLOCKED.
    /// </summary>
    IEnumerator DoAiLineOfSightCheck(MyHexagon c1, MyHexagon c2, int numChecked, BaseEnemy enemy)
    {
        hasLineOfSight = AI_LINE_OF_SIGHT.CLEAR;

        int distance = CombatEngineTIO.Instance._DoLineOfSightCellToCellCalculations(c1, c2);
        if (distance >= 14)
        {
            hasLineOfSight = AI_LINE_OF_SIGHT.BLOCKED;
        }
        else if (distance >= 8)
        {
            hasLineOfSight = AI_LINE_OF_SIGHT.PARTIAL;
        }
        
        if (hasLineOfSight == AI_LINE_OF_SIGHT.CLEAR)
        {
            // Lastly, to quickly weed out highly blocked spots, we need 
            // to check debug raycast for walls and objects in the way
            RaycastHit2D[] hits = Physics2D.LinecastAll(c1.transform.position, c2.transform.position);
            // Hexes with an obstructing obstacle, or holding an obstructing party unit other than
            // the caster, count as blockers.
            List<MyHexagon> objectsBlockingView = new List<MyHexagon>();
            foreach (RaycastHit2D hit in hits)
            {
                MyHexagon hex = hit.collider.GetComponent<MyHexagon>();
                Unit unit = CombatEngineTIO.Instance.CellGrid.GetUnitOfCell(hex);
                                          

                if((hex != null && hex.Obstacle != null && hex.Obstacle.ObstructionType != ObstructionTypeEnum.NONE) ||
                   (unit != null && unit.ObstructionType != ObstructionTypeEnum.NONE && unit != enemy.StageObject && unit.CharacterClass.IsGoodGuy))
                    objectsBlockingView.Add(hex);
            }

            // Yields one frame on every fifth check (0, 5, 10, …), so long scans do not stall a
            // single frame.
            if (numChecked % 5 == 0)
                yield return null;
            
            for (int i = 0; i < objectsBlockingView.Count; i++)
            {
                // Blockers next to the caster's cell are ignored.
                if (objectsBlockingView[i].GetDistance(c1) > 1)
                {
                    // A blocking unit only matters when it stands next to the target. Then the
                    // obstruction score is recomputed at PARTIAL obstruction, and a result of 12
                    // or more makes the line partial.
                    if (objectsBlockingView[i].Unit != null)
                    {
                        if (objectsBlockingView[i].GetDistance(c2) != 1)
                        {
                            continue;
                        }
                        else
                        {
                            // Raise obstruction value!
                            distance = CombatEngineTIO.Instance._DoLineOfSightCellToCellCalculations(c1, c2, ObstructionTypeEnum.PARTIAL);

                            if (distance < 12)
                            {
                                continue;
                            }
                            else
                            {
                                hasLineOfSight = AI_LINE_OF_SIGHT.PARTIAL;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A blocking obstacle further than one cell from the caster makes the line
                        // partial at once.
                        hasLineOfSight = AI_LINE_OF_SIGHT.PARTIAL;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true for a null skill, and for any skill that is not a movement-locked,
    /// single-target, non-self skill. For such a skill it returns true only if some alive party
    /// member is within Range of the caster. Example: Range 1 with the nearest hero at distance 2
    /// returns false.
    /// </summary>
    public static bool IsPotentialAbilityInRangeAndPreventingMovement(BaseSkill skillToUse)
    {
        if (skillToUse != null && skillToUse.PreventMovement && !skillToUse.CanTargetEmptyCell && !skillToUse.CanTargetSelf)
        {
            List<BaseClass> allGoodGuys = PartyManager.Instance.GetCurrentAliveParty();
            foreach (BaseClass bc in allGoodGuys)
            {
                if (bc.StageObject.Cell.GetDistance(skillToUse.Caster.StageObject.Cell) <= skillToUse.Range)
                    return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Keeps alive people within skill Range of the enemy, with no cell between them that blocks
    /// line of sight, and whom the skill's AI targeting check accepts.
    /// </summary>
    private List<BaseClass> GetPotentialTargets(List<BaseClass> people, BaseSkill skillToUse, BaseEnemy enemy)
    {
        List<BaseClass> targets = new List<BaseClass>();
        for (int i = 0; i < people.Count; i++)
        {
            if (!people[i].IsAlive)
                continue;
            if (people[i].StageObject.CharacterUnit.Cell.GetDistance(enemy.StageObject.CharacterUnit.Cell) <=
                skillToUse.Range)
            {
                bool lineOfSightClear = true;
                foreach (Cell c in CombatEngineTIO.Instance.CellGrid.GetCellsBetween(
                    enemy.StageObject.CharacterUnit.Cell, people[i].StageObject.Cell))
                {
                    if (c.CheckIfBlocksLineOfSight())
                    {
                        lineOfSightClear = false;
                        break;
                    }
                }
                if (lineOfSightClear)
                {
                    if (skillToUse.CheckIfCanAiTarget(people[i]))
                    {
                        targets.Add(people[i]);
                    }
                }
            }
        }
        return targets;
    }

    public void Update()
    {
    }

    /// <summary>
    /// Unsubscribing keeps later moves of the same unit from calling this handler. Clearing the
    /// flag releases the coroutine's movement wait.
    /// </summary>
    private void OnFinishedMoving(object sender, EventArgs e)
    {
        (sender as Unit).UnitFinishedMoving -= OnFinishedMoving;

        this.mSkipTurn = true;
        this.mWaitForMovement = false;
    }

    /// <summary>
    /// Reverses the caller's path list in place and penalises path cells, through Cell.Usefullness,
    /// where an opponent adjacent at the previous step is no longer adjacent. Each such loss costs
    /// 110, and the turn's marked list makes repeat hits on a cell add to a running penalty.
    /// </summary>
    private IEnumerator CheckForAttackOfOpportunity(List<Cell> path, IList<BaseClass> enemyUnits, BaseEnemy enemy)
    {
        List<BaseClass> targets = new List<BaseClass>();
        path.Reverse();
        // Each neighbour cell records at most one opponent because of the break.
        List<Cell> neighbours = enemy.StageObject.CharacterUnit.Cell.GetNeighbours();
        for (int j = 0; j < neighbours.Count; j++)
        {
            for (int k = 0; k < enemyUnits.Count; k++)
            {
                if (enemyUnits[k].StageObject.CharacterUnit.Cell == neighbours[j])
                {
                    targets.Add(enemyUnits[k]);
                    break;
                }
            }
        }
        float inUsefullness = 0;
        for (int i = 0; i < path.Count; i++)
        {
            Cell c = path[i];
            List<BaseClass> targetsCell = new List<BaseClass>();
            neighbours = c.GetNeighbours();
            for (int j = 0; j < neighbours.Count; j++)
            {
                for (int k = 0; k < enemyUnits.Count; k++)
                {
                    if (enemyUnits[k].StageObject.CharacterUnit.Cell == neighbours[j])
                    {
                        targetsCell.Add(enemyUnits[k]);
                        break;
                    }
                }
            }
            // The running penalty from earlier repeat hits is charged to every later path cell.
            // Example: a repeat hit on cell 1 costs cell 1 110 plus 110 more, and every later cell
            // another 110.
            c.Usefullness -= inUsefullness;
            for (int j = 0; j < targets.Count; j++)
            {
                if (!targetsCell.Contains(targets[j]))
                {
                    if (cellsMarkedForAttackOfOpportunities.Contains(c))
                    {
                        inUsefullness += 110;
                        c.Usefullness -= 110;
                    }
                    else
                    {
                        c.Usefullness -= 110;
                        cellsMarkedForAttackOfOpportunities.Add(c);
                    }
                }
            }
            // Reachability for the next step is measured against the opponents adjacent to this
            // cell.
            targets = targetsCell;
        }
        // A single yield at the end, so all the work is done in one frame.
        yield return null;
    }

    #region CUSTOM RANDOM CELL GENERATION CHECKS

    /// <summary>
    /// Looks at the cell behind the target as seen from the attacker's cell. There is no such cell:
    /// 0. It is invalid or occupied and is a hole, a prime knockback obstacle, or a
    /// knockback-candidate effect tile: 10. Any other case: fallbackValue.
    /// </summary>
    public static float CellValueForKnockback(BaseSkill skill, Cell cell, BaseClass target, float fallbackValue)
    {
        Cell c = target.StageObject.Cell.GetCellBehind(cell);
        if (c == null)
            return 0;
        
        // Check for losing the enemy in a hole
        if (!c.ValidHexInCombat || c.IsTaken)
        {
            // Check for hole
            MyHexagon mh = c as MyHexagon;
            if (mh.Obstacle != null)
            {
                if (mh.Obstacle.IsHole || mh.Obstacle.AiIsPrimeKnockbackIntoTarget)
                {
                    return 10;
                }
            }
            
            // Hole check on the cell, to check we jsut look through our spells
            foreach (EffectedTile tile in CombatEngineTIO.Instance.EffectedTiles)
            {
                if (tile.IsKnockbackIntoCandidate && tile.OurCell == c)
                {
                    return 10;
                }
            }

        }


        return fallbackValue;
    }

    public static bool DoesHexContainEffectTilesWithTraps(MyHexagon c)
    {
        // Only occupied hexes are checked; a null or free hex returns false.
        if (c != null && c.IsTaken)
        {
            // Hole check on the cell, to check we jsut look through our spells
            foreach (EffectedTile tile in CombatEngineTIO.Instance.EffectedTiles)
            {
                if (tile.IsKnockbackIntoCandidate && tile.OurCell == c)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Walks distance cells from the attacker's cell towards the target, starting with the
    /// neighbour. A missing cell or a non-party unit returns 0, and each party member adds 0.5. The
    /// cell after the last step is the landing spot and must exist and be free. Example: distance
    /// 2, a hero on step 1 and a free step 3 returns 0.5.
    /// </summary>
    public static float CellValueForChargeAndReplaceCellWithSelf(BaseSkill skill, Cell cell, BaseClass target, int distance)
    {
        HexDirection hexDirection = Hexagon.GetHexDirection(cell, target.StageObject.Cell);
        float score = 0;

        Cell testCell = cell.GetCelInDirection(hexDirection);
        for (int i = 0; i < distance; i++)
        {
            if (testCell == null)
                return 0;

            if (testCell.Unit != null)
            {
                if (!testCell.Unit.CharacterClass.IsGoodGuy)
                    return 0;
                
                score += 0.5f;  // Meh, if this guy is in our way its still better to attack this guy I think
            }

            testCell = testCell.GetCelInDirection(hexDirection);
        }
        
        // Make sure at the end that we end up on a cell which isnt taken so the charge itself works
        if (testCell == null || testCell.IsTaken)
            return 0;

        // A lane with no party members also returns 0.
        return score;
    }

    /// <summary>
    /// Checks the neighbour arc facing SouthWest when the target lies to the left (smaller x),
    /// otherwise SouthEast. No party members hit: 0. One hit: 0.5. Two or more: 10. With
    /// abortOnAlly set, a non-party unit in the arc returns 0.
    /// </summary>
    public static float CellValueForArcInFrontOf(BaseSkill skill, Cell cell, BaseClass target, bool abortOnAlly)
    {
        int numHits = 0;
        List<Cell> cells = cell.GetValidCellNeighboursInArc(
            target.StageObject.Cell.transform.position.x < cell.transform.position.x
                ? HexDirection.SouthWest
                : HexDirection.SouthEast);

        foreach (Cell c in cells)
        {
            if (c != null && c.Unit != null)
            {
                if (c.Unit.CharacterClass.IsGoodGuy)
                {
                    numHits++;
                }
                else if (abortOnAlly)
                {
                   return 0;
                }
            }
        }

        if (numHits == 0)
            return 0;
        else if (numHits == 1)
            return 0.5f;
        return 10;
    }

    #endregion
}
