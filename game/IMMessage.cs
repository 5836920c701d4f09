using UnityEngine;

/// <summary>One chat message in an IM server reply.</summary>
public class IMMessage
{
}
