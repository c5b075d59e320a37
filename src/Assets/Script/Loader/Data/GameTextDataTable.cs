/*
 * ScriptableObject asset holding text entries, each with an ID plus an English and a Chinese
 * string, which LoadGameConfigDB loads and searches by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameTextDataTable : ScriptableObject
{
    public List<GameTextDataTableInfo> TextDataTable = new List<GameTextDataTableInfo>();
}
[System.Serializable]
public class GameTextDataTableInfo 
{
    [Tooltip("文本Id")]
    public int GameTextGUID;

    public string LaunguageEN;

    public string LaunguageCH;
}
