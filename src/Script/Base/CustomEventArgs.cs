/*
 * Payload classes carried with events as CustomEventArgs, such as the args BaseButton hands to its
 * click delegate.
 */
using UnityEngine;

/// <summary>
/// EventHandler Parameter Argument의 부모 클래스
/// </summary>
public class CustomEventArgs 
{
}

public class ButtonArgs : CustomEventArgs
{
    public Enums.Mat mat;
}

public class ScoreArgs : CustomEventArgs
{
    public int total_score;
}

public class ResponeArgs : CustomEventArgs
{
    public LitJson.JsonData jsonData;
}

public class RecordInputArgs : CustomEventArgs
{
    /// <summary>
    /// Defaults to empty so unset values are never null.
    /// </summary>
    public string index = string.Empty;
    public string material = string.Empty;
    public int recordTime;
}
