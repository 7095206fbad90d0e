using UnityEngine;

/// <summary>
/// Declares no members, so adding it to an object adds nothing.
/// </summary>
public class CollisionState : MonoBehaviour
{
}
