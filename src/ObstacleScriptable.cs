using UnityEngine;

/// <summary>
/// Data shared by the obstacles of one kind. minHeightTr is the ship's line: an obstacle there has
/// got through. Below rigidLineTr gravity takes over from defaultVelocity.
/// </summary>
public class ObstacleScriptable : ScriptableObject
{
    public physicalSize size;

    /// <summary>
    /// hp at stage 1; Obstacle.Initialize multiplies it by the stage.
    /// </summary>
    public float hp;

    /// <summary>
    /// Units per second along y, negative to fall.
    /// </summary>
    public float defaultVelocity;

    public Transform minHeightTr;
    public Transform rigidLineTr;

    public enum Type
    {
        Normal, Explosion, Coin, Bigger, Small
    }

    public enum physicalSize
    {
        S, M, L, XL
    }
}
