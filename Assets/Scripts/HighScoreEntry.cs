using System;
using System.Collections.Generic;

//The score server's JSON, read by HighScoreManager with JsonUtility: { "data": [ { "username": "...", "score": 0 } ] }
[Serializable]
public class HighScoreEntry
{
    /// <summary>
    /// Field names must match the JSON keys, because JsonUtility maps fields by name.
    /// </summary>
    public string username;
    public int score;
}

[Serializable]
public class HighScoreWrapper
{
    public List<HighScoreEntry> data;
}
