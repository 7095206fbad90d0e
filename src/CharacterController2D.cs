using UnityEngine;

/// <summary>
/// Serializable so these movement settings can be edited as one block in the inspector.
/// </summary>
[System.Serializable]
public class ControllerParameters2D
{
    public enum JumpBehavior
    {
        CanJumpOnGround,
        CanJumpAnywhere,
        CantJump,
    }

    /// <summary>
    /// The float.MaxValue default on both axes leaves velocity effectively uncapped.
    /// </summary>
    public Vector2 MaxVelocity = new Vector2(float.MaxValue, float.MaxValue);

    /// <summary>
    /// Slope angle in degrees, kept to 0–90 by the inspector.
    /// </summary>
    [Range(0, 90)]
    public float SlopeLimit = 30;

    public float Gravity = -25f;

    public JumpBehavior JumpRestrictions;
    public float JumpFrequency = 0.25f;
    
}


public class CharacterController2D : MonoBehaviour
{
    private const float SkinWidth = 0.2f;
    private const int TotalVerticalRays = 4;
    private const int TotalHorizontalRays = 8;
    /// <summary>
    /// This is the tangent of 75 degrees, about 3.73, computed once and shared by all instances.
    /// </summary>
    private static readonly float SlopeLimitTangant = Mathf.Tan(75f * Mathf.Deg2Rad);

}
