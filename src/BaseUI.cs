using UnityEngine;

/// <summary>
/// The base of the game's panels, Pause and LevelCompleted. It has no members of its own.
/// </summary>
public class BaseUI : MonoBehaviour
{
}
