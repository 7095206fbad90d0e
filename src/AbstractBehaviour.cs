/*
 * Base for player behaviours. Awake caches the sibling Rigidbody2D and CollisionState for
 * subclasses, and ToggleScripts switches every listed script on or off together.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public abstract class AbstractBehaviour : MonoBehaviour 
{
    public MonoBehaviour[] dissableScripts;
    protected Rigidbody2D body2d;
    protected CollisionState collisionState;

    protected virtual void Awake()
    {
            body2d = GetComponent<Rigidbody2D>();
            collisionState = GetComponent<CollisionState>();

    }

    protected virtual void ToggleScripts(bool value)
    {
        // Each entry must be non-null, because enabled is set on it without a check.
        foreach (var mb in dissableScripts)
            mb.enabled = value;
    }
}
