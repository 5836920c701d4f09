using UnityEngine;

/// <summary>One friend in the IM server's friends reply.</summary>
public class IMResponeFriend
{
}
