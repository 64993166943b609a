/*
 * Places one base stage object at each given x,y with z 0, steps the engine one frame, and prints
 * every object's position. This lets the z set during that frame be compared with the height. No
 * game is booted with Host.StartGame here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// J7: stage objects at the given positions sort their depth by height after a frame.
/// </summary>
public static class DepthJob
{
    public static int Run(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: depth <x,y>...");
            return 2;
        }
        List<CharacterStageObjectBase> stageObjects = new List<CharacterStageObjectBase>();
        foreach (string arg in args)
        {
            // An argument without a comma fails on xy[1]. Numbers are read with the invariant
            // culture, so the decimal separator is a dot.
            string[] xy = arg.Split(',');
            CharacterStageObjectBase stageObject = new GameObject("Stage object " + arg).AddComponent<CharacterStageObjectBase>();
            stageObject.transform.position = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
            stageObjects.Add(stageObject);
        }
        EngineLoop.Frame();
        foreach (CharacterStageObjectBase stageObject in stageObjects)
        {
            Vector3 position = stageObject.transform.position;
            Console.WriteLine("(" + position.x.ToString(CultureInfo.InvariantCulture) + ", " + position.y.ToString(CultureInfo.InvariantCulture) + ") z = " + position.z.ToString(CultureInfo.InvariantCulture));
        }
        return 0;
    }
}
