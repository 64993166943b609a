/*
 * Builds a random inn name from one adjective and one noun, with an optional leading article and a
 * trailing "Inn".
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class InnNamesCollection
{
    public List<string> Adjectives = new List<string>();
    public List<string> Nouns = new List<string>();

    public string GetRandomInnName()
    {
        string finalName = "";
        // The integer Random.Range excludes its maximum, so 75 of the 100 values (0 to 74) add
        // "The ", giving a name such as "The Adjective Noun Inn".
        if(Random.Range(0, 100) < 75)
        {
            finalName += "The ";
        }
        // Both lists must be non-empty, because an empty one makes this index out of range.
        finalName += Adjectives[Random.Range(0, Adjectives.Count)];
        finalName += " ";
        finalName += Nouns[Random.Range(0, Nouns.Count)];
        finalName += " ";
        finalName += "Inn";

        return finalName;
    }
}
